/*
 * Entry point of the updater, which runs in one of two modes chosen by command-line switches. With
 * CopyTemp it moves downloaded files from a temporary folder into place, runs the list's
 * post-update program, replaces the local update list and deletes the temporary folder, logging
 * any failure to Update.log. Otherwise it copies the Auto, Param, Proxy and PauseAtDownloadOver
 * switches onto UpdateForm's static fields. It then runs that form under a named mutex, so a
 * second instance exits at once.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace UpdateStudio
{
    internal static class Program
    {
        internal static bool MutexReleased;
        internal static Mutex MutexStart;

        [STAThread]
        private static void Main()
        {
            // Only the program path is present, so there is nothing to do and the process ends
            // silently.
            if (Environment.GetCommandLineArgs().Length < 2)
                return;

            if (CommandLineArgs.Default.Contains("LCName"))
            {
                try
                {
                    // An unknown culture name throws and is ignored, leaving the default UI
                    // culture in place.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(CommandLineArgs.Default["LCName"]);
                }
                catch (Exception)
                {
                }
            }

            if (CommandLineArgs.Default.Contains("CopyTemp"))
            {
                try
                {
                    DoCopyTemp(CommandLineArgs.Default["CopyTemp"]);
                    // Runs only after DoCopyTemp returns normally; an exception there leaves the
                    // temporary folder where it is.
                    Directory.Delete(CommandLineArgs.Default["CopyTemp"], true);
                    MessageBox.Show(Properties.Resources.RestartCompleteMessage, Properties.Resources.ThanksForUseTitle);
                }
                catch (Exception ex)
                {
                    // FileMode.Create truncates any earlier log, so only the latest failure is
                    // kept.
                    var logStream = new FileStream(Application.StartupPath + "\\Update.log", FileMode.Create,
                        FileAccess.ReadWrite, FileShare.Read);
                    byte[] bytes = Encoding.UTF8.GetBytes(ex.ToString());
                    logStream.Write(bytes, 0, bytes.Length);
                    logStream.Close();
                    // The default button is No; Yes opens the log with its associated program.
                    if (MessageBox.Show(Properties.Resources.RestartFailMessage,
                            Properties.Resources.RestartFailMessageTitle, MessageBoxButtons.YesNo,
                            MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        Process.Start(Application.StartupPath + "\\Update.log");
                    }
                }
            }
            else
            {
                if (CommandLineArgs.Default.Contains("Auto"))
                    UpdateForm.Auto = CommandLineArgs.Default["Auto"].Length == 0 || bool.Parse(CommandLineArgs.Default["Auto"]);
                if (CommandLineArgs.Default.Contains("Param"))
                    UpdateForm.Param = CommandLineArgs.Default["Param"];
                if (CommandLineArgs.Default.Contains("Proxy"))
                {
                    string[] proxyParts = CommandLineArgs.Default["Proxy"].Split(',');
                    // Needs at least five comma-separated parts: part 1 is the host, 2 the port, 3
                    // the user name and 4 the password, and part 0 is not read. "x,host,8080,u,p"
                    // gives a proxy at host:8080, and fewer parts leave the proxy unset.
                    if (proxyParts.Length > 4)
                    {
                        UpdateForm.m_Proxy = new WebProxy(proxyParts[1] + ":" + proxyParts[2]);
                        UpdateForm.m_Proxy.Credentials = new NetworkCredential(proxyParts[3], proxyParts[4]);
                    }
                }
                if (CommandLineArgs.Default.Contains("PauseAtDownloadOver"))
                    UpdateForm.PauseAtDownloadOver = true;

                bool createdNew = true;
                // The mutex is named after the product version and requested already owned.
                // createdNew is false when another process holds that name, and then Main returns
                // without showing anything.
                MutexStart = new Mutex(true, Application.ProductVersion, out createdNew);
                if (createdNew)
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.ThreadException += Application_ThreadException;
                    Application.Run(new UpdateForm());
                    // Released and closed only if MutexReleased has not been set to true.
                    if (!MutexReleased)
                    {
                        MutexStart.ReleaseMutex();
                        MutexStart.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Shows the innermost exception's message, then quits through Application.Exit when
        /// AllowQuit permits, otherwise by ending the process.
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            MessageBox.Show(FindInnerException(e.Exception).Message);
            if (Application.AllowQuit)
            {
                Application.Exit();
                return;
            }
            Environment.Exit(Environment.ExitCode);
        }

        private static void DoCopyTemp(string tmpPath)
        {
            var tempList = new UpdateList(Path.Combine(tmpPath, UpdateList.UpdateListFileName));
            var localList = new UpdateList(Path.Combine(Application.StartupPath, UpdateList.UpdateListFileName));
            var compareList = new UpdateCompareList(localList, tempList);
            // Lists written by a system version below ToolVersion are compared by modification
            // date instead of CountOf.
            if (localList.SystemVersion < UpdateList.ToolVersion)
                compareList.UseLastUpdateTimeCompare = true;

            // NeedUpdateSelf and None both return here, copying nothing and leaving the local list
            // unchanged.
            if (compareList.Compare() != UpdateCompareList.UpdateCompareResult.HasUpdateFile)
                return;

            for (int i = 0; i < compareList.NeedUpdateFiles.Count; i++)
            {
                UpdateFile file = compareList.NeedUpdateFiles[i];
                string source = Path.Combine(tmpPath, file.Name);
                // Skips entries whose name resolves outside the temporary folder, such as
                // "..\x.dll".
                if (!IsInsideFolder(tmpPath, source))
                    continue;
                if (!File.Exists(source))
                    continue;
                string directory = Path.GetDirectoryName(file.FullName);
                if (!Directory.Exists(directory))
                    Directory.CreateDirectory(directory);
                var target = new FileInfo(file.FullName);
                if (target.Exists && target.IsReadOnly)
                    target.IsReadOnly = false;
                // The target is FullName, which may lie under a TagDir folder rather than the
                // startup folder.
                File.Copy(source, file.FullName, true);
                File.Delete(source);
            }

            string afterPath = string.Empty;
            if (!string.IsNullOrEmpty(tempList.AfterExcute))
            {
                afterPath = Path.Combine(Application.StartupPath, tempList.AfterExcute);
                if (File.Exists(afterPath))
                {
                    // Starts the post-update program hidden, in its own folder, and blocks until
                    // it exits.
                    Process.Start(new ProcessStartInfo
                    {
                        WindowStyle = ProcessWindowStyle.Hidden,
                        FileName = afterPath,
                        WorkingDirectory = Path.GetDirectoryName(afterPath)
                    }).WaitForExit();
                }
            }
            // The new list replaces the local one only after the copy loop and the post-update
            // program have finished.
            File.Copy(tempList.FileName, localList.FileName, true);
            UpdateForm.DeleteRestartSpell();
        }

        /// <summary>
        /// Appends a separator to the base before the prefix test, so C:\tmp does not match
        /// C:\tmp2\a.dll; the comparison ignores case.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            string root = Path.GetFullPath(baseFolder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        private static Exception FindInnerException(Exception e)
        {
            if (e.InnerException != null)
                return FindInnerException(e.InnerException);
            return e;
        }
    }
}
