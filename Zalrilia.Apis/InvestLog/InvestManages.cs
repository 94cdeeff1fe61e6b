/*
 * Reads and writes the current user's investment log as an XML file under the user config
 * directory. LoadInvestLogs turns each Log element's attributes into an InvestLogItem, and
 * SaveInvestLogs writes the same attribute names, time pattern and invariant culture back, so any
 * change to one side must be matched in the other. A missing file loads as an empty collection.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using Zalrilia.Apis.Users;

namespace Zalrilia.Apis.InvestLog
{
    /// <summary>
    /// 投资日志管理: 当前用户的 InvestLog.xml
    /// </summary>
    public static class InvestManages
    {
        private static string FileName
        {
            // The path is rebuilt from UserManager.UserConfigDirectory on every access rather than
            // cached.
            get { return Path.Combine(UserManager.UserConfigDirectory, ConfigFiles.InvestLogs); }
        }

        /// <summary>
        /// 打开投资日志窗体
        /// </summary>
        public static InvestLogFrom OpenInvestLogForm()
        {
            return new InvestLogFrom();
        }

        /// <summary>
        /// 读取当前用户的投资日志
        /// </summary>
        public static Collection<InvestLogItem> LoadInvestLogs()
        {
            Collection<InvestLogItem> logs = new Collection<InvestLogItem>();
            if (!File.Exists(FileName))
            {
                // A user with no saved log gets an empty collection rather than an error.
                return logs;
            }
            // Only direct children named Log are read, and the root's own name is not checked.
            foreach (XElement element in XDocument.Load(FileName).Root.Elements("Log"))
            {
                InvestLogItem log = new InvestLogItem();
                // A missing Time attribute casts to null, and a missing attribute or one in any
                // other pattern makes ParseExact throw, which fails the whole load.
                log.Time = DateTime.ParseExact((string)element.Attribute("Time"), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                log.ExchangeCode = (string)element.Attribute("Exchange");
                log.GoodsCode = (string)element.Attribute("Code");
                log.Operate = (string)element.Attribute("Operate");
                // With the invariant culture, "12.5" reads the same whatever the machine's
                // regional settings are.
                log.Price = decimal.Parse((string)element.Attribute("Price"), CultureInfo.InvariantCulture);
                log.Volume = decimal.Parse((string)element.Attribute("Volume"), CultureInfo.InvariantCulture);
                log.Content = element.Value;
                logs.Add(log);
            }
            return logs;
        }

        /// <summary>
        /// 保存当前用户的投资日志
        /// </summary>
        public static void SaveInvestLogs(Collection<InvestLogItem> logs)
        {
            XElement root = new XElement("InvestLog");
            foreach (InvestLogItem log in logs)
            {
                // Operate and Content are written as empty text when null, so they load back as
                // empty strings, not null.
                root.Add(new XElement("Log",
                    new XAttribute("Time", log.Time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)),
                    new XAttribute("Exchange", log.ExchangeCode),
                    new XAttribute("Code", log.GoodsCode),
                    new XAttribute("Operate", log.Operate ?? string.Empty),
                    new XAttribute("Price", log.Price.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("Volume", log.Volume.ToString(CultureInfo.InvariantCulture)),
                    log.Content ?? string.Empty));
            }
            // The directory is created first because Save cannot create missing folders.
            // CreateDirectory does nothing if the directory already exists.
            Directory.CreateDirectory(UserManager.UserConfigDirectory);
            // The whole file is rewritten, so the collection passed in must hold every log entry
            // to keep.
            new XDocument(root).Save(FileName);
        }
    }
}
