/*
 * UpdateManager keeps one shared UpdateInfo read from an XML file and can hand control to an
 * Update.exe in the startup folder. Load must run before Save or before reading UpdateInfo,
 * because the field stays null until then. Each Load replaces the previous instance. UpdateInfo
 * reads a version and an updater URL from the AutoUpdater element, lets only the URL change, and
 * writes it back to the file it came from.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    public static class UpdateManager
    {
        #region Constant

        private const string UpdateProcessName = "Update.exe";

        #endregion

        #region Fields

        /// <summary>
        /// Shared by every caller of the static class and assigned only in Load.
        /// </summary>
        private static UpdateInfo updateInfo;

        #endregion

        #region Property

        public static UpdateInfo UpdateInfo
        {
            get { return updateInfo; }
        }

        #endregion

        #region Methods

        public static void Load(string fileName)
        {
            updateInfo = new UpdateInfo();
            updateInfo.Load(fileName);
        }

        public static void Save()
        {
            updateInfo.Save();
        }

        /// <summary>
        /// Does nothing if Update.exe is missing. Otherwise the arguments quote the executable
        /// path, add Auto=False for Confirm or Auto=True for Compulsion, then end with
        /// Param=AutoRun. Confirm and Compulsion exit this process with code 0 right after starting
        /// the updater. Any other mode still starts the updater, but without an Auto argument, and
        /// the current process keeps running.
        /// </summary>
        public static void Update(UpdateMode mode)
        {
            string fileName = Path.Combine(Application.StartupPath, UpdateProcessName);
            if (File.Exists(fileName))
            {
                string arguments = "\"" + Application.ExecutablePath + "\" ";
                bool isExecute = false;
                switch (mode)
                {
                    case UpdateMode.Confirm:
                        arguments += (" Auto=" + false);
                        isExecute = true;
                        break;
                    case UpdateMode.Compulsion:
                        arguments += (" Auto=" + true);
                        isExecute = true;
                        break;
                }
                arguments += " Param=AutoRun ";
                Process.Start(fileName, arguments);
                if (isExecute)
                {
                    Environment.Exit(0);
                }
            }
        }

        #endregion
    }

    public class UpdateInfo
    {
        #region Fields

        private XmlDocument document;
        private string m_FileName;
        private Version m_Version;
        private Uri m_Url;

        #endregion

        #region Property

        public Version Version
        {
            get { return m_Version; }
        }

        public Uri Url
        {
            get { return m_Url; }
            set { m_Url = value; }
        }

        #endregion

        #region Methods

        internal void Load(string fileName)
        {
            document = new XmlDocument();
            document.Load(fileName);
            string version = document["AutoUpdater"]["Application"]["Version"].InnerText;
            m_Version = new Version(version);
            // Text that forms no absolute or relative URI leaves Url null instead of failing the
            // load.
            if (!Uri.TryCreate(document["AutoUpdater"]["Updater"]["Url"].InnerText, UriKind.RelativeOrAbsolute, out m_Url))
            {
                m_Url = null;
            }
            // Kept so that Save writes back to the same file that Load read.
            m_FileName = fileName;
        }

        internal void Save()
        {
            // Concatenating with string.Empty writes an empty element when Url is null, and the
            // Uri's string form otherwise. Only this element changes; the rest of the loaded
            // document is saved as it was read.
            document["AutoUpdater"]["Updater"]["Url"].InnerText = string.Empty + m_Url;
            document.Save(m_FileName);
        }

        #endregion
    }
}
