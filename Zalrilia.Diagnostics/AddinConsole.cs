// The log is the namespace AddinConsole (MainForm imports it); the other parts, which import
// Zalrilia.Diagnostics, name it AddinConsole.FileLog through this alias.
global using AddinConsole = Zalrilia.Diagnostics.AddinConsole;
using System;
using System.IO;

namespace Zalrilia.Diagnostics.AddinConsole
{
    /// <summary>
    /// 文件日志：每行一条，写入程序所在目录下的 Log\yyyyMMdd.log
    /// </summary>
    public static class FileLog
    {
        private static readonly object syncRoot = new object();

        /// <summary>
        /// 日志文件所在目录
        /// </summary>
        private static string LogDirectory
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log"); }
        }

        /// <summary>
        /// 写入一条信息
        /// </summary>
        /// <param name="message">信息</param>
        public static void Write(string message)
        {
            Write(EntryType.Information, message);
        }

        /// <summary>
        /// 写入一个异常
        /// </summary>
        /// <param name="ex">异常</param>
        public static void Write(Exception ex)
        {
            Write(EntryType.Error, ex.ToString());
        }

        /// <summary>
        /// 写入一条指定类型的信息
        /// </summary>
        /// <param name="type">条目类型</param>
        /// <param name="message">信息</param>
        public static void Write(EntryType type, string message)
        {
            DateTime now = DateTime.Now;
            string line = now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + type + "] " + message + Environment.NewLine;
            lock (syncRoot)
            {
                try
                {
                    Directory.CreateDirectory(LogDirectory);
                    File.AppendAllText(Path.Combine(LogDirectory, now.ToString("yyyyMMdd") + ".log"), line);
                }
                catch (IOException)
                {
                    // 日志写不进时不影响调用方
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }
    }
}
