/*
 * Reads update settings from an XML file and starts an external updater that sits next to the
 * running executable. Load must run before Save or the UpdateInfo property is used, because Save
 * calls the shared static instance that Load creates. UpdateInfo keeps the loaded XmlDocument and
 * file path, so Save writes back only the Url and leaves the other nodes as they are.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using Zalrilia.Apis.Data;
using Zalrilia.Diagnostics;
using System.Data.OleDb;
using System.Windows.Forms;


namespace Zalrilia.Apis.CommonControl
{
    public static class UpdateManager
    {
        private const string UpdateProcessName = "Update.exe";

        private static UpdateInfo updateInfo;
        public static UpdateInfo UpdateInfo
        {
            get { return UpdateManager.updateInfo; }
        }

        public static void Load(string fileName)
        {
            UpdateManager.updateInfo = new UpdateInfo();
            UpdateManager.updateInfo.Load(fileName);
        }

        public static void Save()
        {
           updateInfo.Save();
        }

        public static void Update(UpdateMode mode)
        {
            string update = Path.Combine(System.Windows.Forms.Application.StartupPath, UpdateProcessName);

            // If the updater file is missing, Update does nothing and the application keeps
            // running.
            if (File.Exists(update))
            {
                string args = "\"" + Application.ExecutablePath + "\" ";

                bool exit = false;

                // Force gives "Auto=False" and Auto gives "Auto=True", since bool text is
                // capitalised. Both then exit. Other modes start the updater without an Auto
                // argument and stay open.
                switch (mode)
                {
                    case UpdateMode.Force:
                        args += " Auto=" + false;
                        exit = true;
                        break;
                    case UpdateMode.Auto:
                        args += " Auto=" + true;
                        exit = true;
                        break;
                    default:
                        break;
                }

                args += " Param=AutoRun ";

                Process.Start(update, args);

                if (exit)
                {
                    Environment.Exit(0);
                }
            }
        }
    }

    public class UpdateInfo
    {
        private XmlDocument document;
        private string m_FileName;

        private Version m_Version;
        public Version Version
        {
            get { return m_Version; }
        }

        private Uri m_Url;
        public Uri Url
        {
            get { return m_Url; }
            set { m_Url = value; }
        }

        internal void Load(string fileName)
        {
            document = new XmlDocument();
            // A null resolver stops external DTDs and entities from being fetched while loading.
            document.XmlResolver = null;
            document.Load(fileName);

            // A missing element makes the indexer chain throw. Version text without a minor part,
            // such as "1", makes the constructor throw.
            string version = document["AutoUpdater"]["Application"]["Version"].InnerText;
            m_Version = new Version(version);

            // Text that cannot be parsed as a URI leaves Url null instead of failing the load.
            if (!Uri.TryCreate(document["AutoUpdater"]["Updater"]["Url"].InnerText, UriKind.RelativeOrAbsolute, out m_Url))
            {
                m_Url = null;
            }
            m_FileName = fileName;
        }

        internal void Save()
        {
            // Concatenating with an empty string writes empty text when Url is null.
            document["AutoUpdater"]["Updater"]["Url"].InnerText = String.Empty + m_Url;
            document.Save(m_FileName);
        }
    }
}
