/*
 * Reads one UpdateList.xml into fields at construction and can write them back with Save, which
 * fills a blank resource template rather than editing the loaded document. The static side holds
 * fixed names such as Update.exe and UpdateList.xml and the tool version that Program checks. It
 * also holds TagDirData, a lazily built map from %Name% tokens to real folders that UpdateFile
 * uses to place files. Each File element becomes an UpdateFile rooted at the application's startup
 * folder.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Net;
using System.Windows.Forms;
using System.Xml;

namespace UpdateStudio
{
    public class UpdateList
    {
        private const string m_CompressExtension = ".gz";
        private static NameValueCollection m_TagDir;
        private static Version m_ToolVersion = new Version("1.1.216");
        private static string m_UpdateBackupFileName = "Update.bak";
        /// <summary>
        /// Name of the updater's own entry; UpdateCompareList looks for it to decide on a
        /// self-update.
        /// </summary>
        private static string m_UpdateFileName = "Update.exe";
        private static string m_UpdateListFileName = "UpdateList.xml";
        private string m_AfterExcute;
        private CompressType m_Compress;
        private string m_Content;
        private NetworkCredential m_Credentials;
        private string m_Description;
        private string m_EntryPoint;
        private string m_FileName;
        private string m_Id;
        private DateTime m_LastUpdate;
        private string m_SystemDescription;
        private Uri m_Url;
        private string m_Version;
        /// <summary>
        /// Filled by the constructor; callers get this same collection through Files and may change
        /// it before Save.
        /// </summary>
        private Collection<UpdateFile> m_Files = new Collection<UpdateFile>();
        private Version m_SystemVersion = new Version("1.0");
        private XmlDocument xmlList = new XmlDocument();

        public UpdateList(string fileName)
        {
            // With no resolver, external DTDs or entities referenced by the file are not fetched.
            xmlList.XmlResolver = null;
            xmlList.Load(fileName);
            m_FileName = fileName;
            try
            {
                // A version string that Version rejects with ArgumentException, such as a single
                // number "2", keeps the default 1.0; other exceptions propagate.
                m_SystemVersion = new Version(xmlList["AutoUpdater"]["System"].Attributes["Version"].Value);
            }
            catch (ArgumentException)
            {
            }
            m_SystemDescription = xmlList["AutoUpdater"]["System"]["Description"].InnerText;
            string compress = UpdateStudio.CompressType.None.ToString();
            // An empty Compress element means None; any other text must match a CompressType
            // member exactly, or Enum.Parse throws.
            if (!string.IsNullOrEmpty(xmlList["AutoUpdater"]["System"]["Compress"].InnerText))
                compress = xmlList["AutoUpdater"]["System"]["Compress"].InnerText;
            m_Compress = (CompressType)Enum.Parse(typeof(CompressType), compress);
            // Content is the only header element checked for presence; every other element and
            // attribute read here must exist, or the constructor throws NullReferenceException.
            if (xmlList["AutoUpdater"]["System"]["Content"] != null)
                m_Content = xmlList["AutoUpdater"]["System"]["Content"].InnerText;

            string url = xmlList["AutoUpdater"]["Updater"]["Url"].InnerText;
            // Ensures the base ends with '/', so relative URIs resolved against it keep the last
            // segment: .../app/ plus a.dll gives .../app/a.dll, whereas .../app would give
            // .../a.dll.
            if (!url.EndsWith("/"))
                url += "/";
            m_Url = new Uri(url);
            // The domain and user name come from the Credential element's attributes and the
            // password from its text.
            m_Credentials = new NetworkCredential();
            m_Credentials.Domain = xmlList["AutoUpdater"]["Updater"]["Credential"].Attributes["Domain"].Value;
            m_Credentials.UserName = xmlList["AutoUpdater"]["Updater"]["Credential"].Attributes["Name"].Value;
            m_Credentials.Password = xmlList["AutoUpdater"]["Updater"]["Credential"].InnerText;
            // Dates are parsed with the current culture, matching Save, which writes them through
            // DateTime.ToString; a list written under one culture may not parse under another.
            m_LastUpdate = DateTime.Parse(xmlList["AutoUpdater"]["Updater"]["LastUpdateTime"].InnerText,
                Application.CurrentCulture);

            m_Id = xmlList["AutoUpdater"]["Application"].Attributes["Id"].Value;
            m_Description = xmlList["AutoUpdater"]["Application"]["Description"].InnerText;
            m_EntryPoint = xmlList["AutoUpdater"]["Application"]["EntryPoint"].InnerText;
            m_Version = xmlList["AutoUpdater"]["Application"]["Version"].InnerText;
            m_AfterExcute = xmlList["AutoUpdater"]["AfterUpdate"]["StartProc"].InnerText;

            // Each File needs Name, LastUpdateTime and Size; TagDir, Regist and CountOf are
            // optional, and when absent they leave null, false and 0.
            foreach (XmlNode node in xmlList.SelectNodes("AutoUpdater/Files/File"))
            {
                string name = node.Attributes["Name"].Value;
                // The single leading backslash is dropped so Path.Combine treats the name as
                // relative; a rooted name would replace the base folder.
                if (name.StartsWith("\\"))
                    name = name.Remove(0, 1);
                // TagDirData[0] is the value of the empty key, which InitTagDir sets to the
                // startup folder.
                var file = new UpdateFile(TagDirData[0], name);
                file.ModifyDate = DateTime.Parse(node.Attributes["LastUpdateTime"].Value, Application.CurrentCulture);
                // Size and CountOf are parsed as int, so values outside the Int32 range throw
                // OverflowException.
                file.Size = int.Parse(node.Attributes["Size"].Value, Application.CurrentCulture);
                if (node.Attributes["TagDir"] != null)
                    file.TagDir = node.Attributes["TagDir"].Value;
                if (node.Attributes["Regist"] != null)
                    file.Regist = bool.Parse(node.Attributes["Regist"].Value);
                if (node.Attributes["CountOf"] != null)
                    file.CountOf = int.Parse(node.Attributes["CountOf"].Value, Application.CurrentCulture);
                m_Files.Add(file);
            }
        }

        public string AfterExcute
        {
            get { return m_AfterExcute; }
        }

        public static string CompressExtension
        {
            get { return m_CompressExtension; }
        }

        public CompressType CompressType
        {
            get { return m_Compress; }
        }

        public string Content
        {
            get { return m_Content; }
        }

        public NetworkCredential Credentials
        {
            get { return m_Credentials; }
        }

        public string Description
        {
            get { return m_Description; }
        }

        public string EntryPoint
        {
            get { return m_EntryPoint; }
        }

        public string FileName
        {
            get { return m_FileName; }
        }

        public Collection<UpdateFile> Files
        {
            get { return m_Files; }
        }

        public string Id
        {
            get { return m_Id; }
        }

        public DateTime LastUpdateTime
        {
            get { return m_LastUpdate; }
        }

        public string SystemDescription
        {
            get { return m_SystemDescription; }
        }

        public Version SystemVersion
        {
            get { return m_SystemVersion; }
        }

        /// <summary>
        /// Built on first access; InitTagDir's own null check makes a repeat call do nothing.
        /// </summary>
        public static NameValueCollection TagDirData
        {
            get
            {
                if (m_TagDir == null)
                    InitTagDir();
                return m_TagDir;
            }
        }

        public static Version ToolVersion
        {
            get { return m_ToolVersion; }
        }

        public static string UpdateBackupFileName
        {
            get { return m_UpdateBackupFileName; }
        }

        public static string UpdateFileName
        {
            get { return m_UpdateFileName; }
        }

        public static string UpdateListFileName
        {
            get { return m_UpdateListFileName; }
        }

        public Uri Url
        {
            get { return m_Url; }
        }

        public string Version
        {
            get { return m_Version; }
        }

        /// <summary>
        /// Fills the map in two passes: first display labels in a fixed order, then a loop replaces
        /// each value with a real folder path.
        /// </summary>
        private static void InitTagDir()
        {
            if (m_TagDir != null)
                return;
            m_TagDir = new NameValueCollection();
            m_TagDir.Add(string.Empty, "（默认）");
            m_TagDir.Add("%AppStartup%", "程序运行路径");
            m_TagDir.Add("%Desktop%", "逻辑桌面");
            m_TagDir.Add("%Programs%", "用户程序组");
            m_TagDir.Add("%Personal%", "公共储存库");
            m_TagDir.Add("%MyDocuments%", "我的文档");
            m_TagDir.Add("%Favorites%", "用户收藏夹");
            m_TagDir.Add("%Startup%", "用户开始程序组");
            m_TagDir.Add("%Recent%", "最近使用文档");
            m_TagDir.Add("%SendTo%", "发送菜单项组");
            m_TagDir.Add("%StartMenu%", "开始菜单项");
            m_TagDir.Add("%MyMusic%", "我的音乐");
            m_TagDir.Add("%DesktopDirectory%", "物理桌面");
            m_TagDir.Add("%MyComputer%", "我的电脑");
            m_TagDir.Add("%Templates%", "临时文档存储库");
            m_TagDir.Add("%ApplicationData%", "漫游用户的应用程序特定数据存储库");
            m_TagDir.Add("%LocalApplicationData%", "本地用户的应用程序特定数据存储库");
            m_TagDir.Add("%InternetCache%", "Internet 临时文件存储库");
            m_TagDir.Add("%Cookies%", "Internet Cookie 存储库");
            m_TagDir.Add("%History%", "Internet 历史记录存储库");
            m_TagDir.Add("%CommonApplicationData%", "共有的应用程序特定数据存储库");
            m_TagDir.Add("%System%", "System 目录");
            m_TagDir.Add("%ProgramFiles%", "Program files 目录(x86)");
            m_TagDir.Add("%MyPictures%", "我的图片");
            m_TagDir.Add("%CommonProgramFiles%", "应用程序间共享的组件的目录");

            // Position decides the mapping: entries 0 and 1, the empty key and %AppStartup%,
            // become Application.StartupPath. Every later key, stripped of '%', must name an
            // Environment.SpecialFolder member, so %Desktop% becomes
            // GetFolderPath(SpecialFolder.Desktop). A key not in that enum makes Enum.Parse throw.
            for (int i = 0; i < m_TagDir.Count; i++)
            {
                string key = m_TagDir.Keys[i];
                if (i > 1)
                {
                    string folderName = key.Replace("%", string.Empty);
                    if (folderName == "Programs")
                    {
                        string programFiles = Environment.GetEnvironmentVariable("ProgramFiles(x86)");
                        if (!string.IsNullOrEmpty(programFiles))
                            m_TagDir.Set(key, programFiles);
                    }
                    var folder = (Environment.SpecialFolder)Enum.Parse(typeof(Environment.SpecialFolder), folderName);
                    m_TagDir.Set(key, Environment.GetFolderPath(folder));
                }
                else
                {
                    m_TagDir.Set(key, Application.StartupPath);
                }
            }
        }

        /// <summary>
        /// Creates an empty File element carrying all six attributes, so Save can set each one by
        /// name.
        /// </summary>
        private static XmlNode NewFile(XmlDocument docUpList)
        {
            XmlNode node = docUpList.CreateElement("File");
            XmlAttribute attribute = docUpList.CreateAttribute("Name");
            node.Attributes.Append(attribute);
            attribute = docUpList.CreateAttribute("LastUpdateTime");
            node.Attributes.Append(attribute);
            attribute = docUpList.CreateAttribute("Size");
            node.Attributes.Append(attribute);
            attribute = docUpList.CreateAttribute("TagDir");
            node.Attributes.Append(attribute);
            attribute = docUpList.CreateAttribute("Regist");
            node.Attributes.Append(attribute);
            attribute = docUpList.CreateAttribute("CountOf");
            node.Attributes.Append(attribute);
            return node;
        }

        /// <summary>
        /// Builds a fresh document from the XmlUpList resource template, which must contain every
        /// element written below, then overwrites the file this list was loaded from.
        /// </summary>
        public void Save()
        {
            var doc = new XmlDocument();
            doc.LoadXml(Properties.Resources.XmlUpList);
            // string.Empty + value calls ToString, so versions, the URI, dates and booleans are
            // written in forms the constructor reads back under the same culture.
            doc["AutoUpdater"]["System"].Attributes["Version"].Value = string.Empty + m_SystemVersion;
            doc["AutoUpdater"]["System"]["Description"].InnerText = m_SystemDescription;
            doc["AutoUpdater"]["System"]["Compress"].InnerText = string.Empty + m_Compress;
            doc["AutoUpdater"]["System"]["Content"].InnerText = m_Content;
            doc["AutoUpdater"]["Updater"]["Url"].InnerText = string.Empty + m_Url;
            doc["AutoUpdater"]["Updater"]["Credential"].Attributes["Domain"].Value = Credentials.Domain;
            doc["AutoUpdater"]["Updater"]["Credential"].Attributes["Name"].Value = Credentials.UserName;
            doc["AutoUpdater"]["Updater"]["Credential"].InnerText = Credentials.Password;
            doc["AutoUpdater"]["Updater"]["LastUpdateTime"].InnerText = string.Empty + LastUpdateTime;
            doc["AutoUpdater"]["Application"].Attributes["Id"].Value = m_Id;
            doc["AutoUpdater"]["Application"]["Description"].InnerText = Description;
            doc["AutoUpdater"]["Application"]["EntryPoint"].InnerText = EntryPoint;
            doc["AutoUpdater"]["Application"]["Version"].InnerText = Version;
            doc["AutoUpdater"]["AfterUpdate"]["StartProc"].InnerText = AfterExcute;

            XmlNode filesNode = doc.SelectSingleNode("AutoUpdater/Files");
            // Any File children of the template are cleared, then one element per entry in Files
            // is appended in list order.
            filesNode.InnerXml = string.Empty;
            foreach (UpdateFile file in Files)
            {
                XmlNode fileNode = NewFile(doc);
                fileNode.Attributes["Name"].Value = file.Name;
                fileNode.Attributes["LastUpdateTime"].Value = string.Empty + file.ModifyDate;
                fileNode.Attributes["Size"].Value = string.Empty + file.Size;
                fileNode.Attributes["TagDir"].Value = file.TagDir;
                fileNode.Attributes["Regist"].Value = string.Empty + file.Regist;
                fileNode.Attributes["CountOf"].Value = string.Empty + file.CountOf;
                filesNode.AppendChild(fileNode);
            }
            doc.Save(m_FileName);
        }
    }
}
