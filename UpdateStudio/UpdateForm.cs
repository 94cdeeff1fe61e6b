/*
 * Runs a wizard that checks a server for a newer update list and applies it. On Shown the local
 * list is loaded from the startup folder, and each press of Next moves CurrentOperation through
 * the welcome, optional proxy setup, search, result and update steps; each step is shown by making
 * its panel visible. bgwSearchUpdate downloads the server list into a per-version temp folder, and
 * UpdateCompareList decides whether only the list, the updater itself, or application files must
 * change. bgwUpdating then downloads, decompresses and copies on a worker thread, reporting
 * ProgressState to the UI and using Invoke for dialogs; copies that fail can be deferred to a
 * RunOnce registry entry and a restart.
 */
using System;
using System.Net;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using Microsoft.Win32;
using System.Threading;
using System.ComponentModel;
using System.Text;

namespace UpdateStudio
{
    public class UpdateForm : Form
    {
        private BackgroundWorker bgwSearchUpdate;
        private System.ComponentModel.BackgroundWorker bgwUpdating;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnSetupAdvance;
        private System.Windows.Forms.Button btnTestProxy;
        private System.Windows.Forms.RadioButton chkProxyNotUse;
        private System.Windows.Forms.RadioButton chkProxyUseCustom;
        private System.Windows.Forms.RadioButton chkProxyUseIE;
        private System.Windows.Forms.CheckBox chkProxyUseUserName;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Wizard state read by btnNext_Click to choose what Next does; the handlers and workers
        /// set it before changing the button text, so the text and the state always move together.
        /// </summary>
        private UpdateStudio.UpdatePart CurrentOperation;
        private System.Windows.Forms.GroupBox groupBox1;
        private static bool m_Auto;
        private static string m_Param = string.Empty;
        /// <summary>
        /// Built only when the search finds an update; both workers and FindOccupationOfProcesses
        /// read NeedUpdateFiles, ServerUpdate and LocalUpdate from it.
        /// </summary>
        private UpdateStudio.UpdateCompareList m_CompareList;
        /// <summary>
        /// Static path of the temp file currently being downloaded or decompressed, or empty
        /// between phases; UpdateForm_FormClosing deletes it, so a partial file is not left behind
        /// to be skipped as already downloaded on the next run.
        /// </summary>
        private static string m_CurrentOperateFile;
        /// <summary>
        /// When set, a successful file update stops at an extra UpdateOver step before the
        /// completion panel is shown.
        /// </summary>
        private static bool m_PauseAtDownloadOver;
        /// <summary>
        /// Fallback proxy that the Proxy getter returns when neither the system nor the custom
        /// option is checked; it can be set from outside the form through the Proxy setter.
        /// </summary>
        internal static IWebProxy m_Proxy;
        /// <summary>
        /// Folder under the user's temp path that holds the server list and the downloaded files;
        /// it is named by company, local id and local version, so runs for the same local version
        /// share it.
        /// </summary>
        private string m_TempPath;
        private string m_UpdatingContent = string.Empty;
        /// <summary>
        /// Set in UpdateForm_Shown when the local list's SystemVersion is older than
        /// UpdateList.ToolVersion, and passed on to UpdateCompareList before Compare runs.
        /// </summary>
        private bool m_UseLastUpdateTimeCompare;
        private System.Windows.Forms.Label lAddress;
        private System.Windows.Forms.Label lCompleteContent;
        private System.Windows.Forms.Label lCompleteFinished;
        private System.Windows.Forms.Label lCompleteTitle;
        private System.Windows.Forms.Label lConnectSetup;
        private System.Windows.Forms.Label lHasNotUpdateTitle;
        private System.Windows.Forms.Label lHasUpdateContent;
        private System.Windows.Forms.Label lHasUpdateTitle;
        private System.Windows.Forms.Label lNotHasUpdate;
        private System.Windows.Forms.Label lNotHasUpdateAlready;
        private System.Windows.Forms.Label lNotHasUpdateContent;
        /// <summary>
        /// List loaded from the startup folder in UpdateForm_Shown; it supplies the server Url,
        /// Credentials and the current LastUpdateTime, and it is overwritten by the server list
        /// after a successful update.
        /// </summary>
        private UpdateStudio.UpdateList localSetting;
        private System.Windows.Forms.Label lPassword;
        private System.Windows.Forms.Label lPort;
        private System.Windows.Forms.Label lSearchFailInfo;
        private System.Windows.Forms.Label lSearchFailTitleContent;
        private System.Windows.Forms.Label lSearchTitle;
        private System.Windows.Forms.Label lUpdatingTitle;
        private System.Windows.Forms.Label lUserName;
        private System.Windows.Forms.Label lWelAppDescription;
        private System.Windows.Forms.Label lWelNextTip;
        private System.Windows.Forms.Label lWelTitleContent;
        private System.Windows.Forms.Label lWelUseContent;
        private System.Windows.Forms.TabPage pagShowDetail;
        private System.Windows.Forms.TabPage pagUpdateContent;
        private System.Windows.Forms.Panel panelComplete;
        private System.Windows.Forms.Panel panelHasUpdate;
        private System.Windows.Forms.Panel panelNotHasUpdate;
        private System.Windows.Forms.Panel panelProxy;
        private System.Windows.Forms.Panel panelSearch;
        private System.Windows.Forms.Panel panelSearchFail;
        private System.Windows.Forms.Panel panelUpdating;
        private System.Windows.Forms.Panel panelWelcome;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ProgressBar progSearch;
        private System.Windows.Forms.ProgressBar progUpdating;
        /// <summary>
        /// List built from the copy downloaded into m_TempPath; its FileName is the source that
        /// gets copied over localSetting.FileName.
        /// </summary>
        private UpdateStudio.UpdateList serverSetting;
        private System.Windows.Forms.TabControl tabUpdating;
        private System.Windows.Forms.TextBox txtHasUpdateContent;
        private System.Windows.Forms.TextBox txtInfo;
        private System.Windows.Forms.TextBox txtIp;
        private System.Windows.Forms.TextBox txtNeedUpdateTitle;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.TextBox txtProgDetail;
        private System.Windows.Forms.TextBox txtUpdatingContent;
        private System.Windows.Forms.TextBox txtUserName;
        private WebClient webClient;

        /// <summary>
        /// Reads the optional Param command-line value into the static m_Param, and StartApp later
        /// forwards it to the launched program.
        /// </summary>
        public UpdateForm()
        {
            this.InitializeComponent();
            this.webClient = new WebClient();
            if (CommandLineArgs.Default.Contains(UpdateStudio.CommandLineArgs.Commands.Param.ToString()))
            {
                m_Param = CommandLineArgs.Default[UpdateStudio.CommandLineArgs.Commands.Param.ToString()];
            }
            this.btnSetupAdvance.Text = UpdateStudio.Properties.Resources.WelSetupAdvance;
        }

        /// <summary>
        /// Runs on the worker thread, so it touches no controls and hands its outcome back through
        /// e.Result. Only a WebException is turned into a failed CompleteResult; the folder is
        /// created first because DownloadFile does not create missing directories.
        /// </summary>
        private void bgwSearchUpdate_DoWork(object sender, DoWorkEventArgs e)
        {
            string tempPath = System.IO.Path.GetTempPath();
            this.m_TempPath = System.IO.Path.Combine(tempPath, "~Zalrilia-" + this.CompanyName + "_" + this.localSetting.Id + "_" + this.localSetting.Version);
            if (!System.IO.Directory.Exists(this.m_TempPath))
            {
                System.IO.Directory.CreateDirectory(this.m_TempPath);
            }
            try
            {
                // The list file keeps its server name inside m_TempPath, and the completion
                // handler rebuilds the same path to load it.
                this.webClient.DownloadFile(new Uri(this.localSetting.Url + "/" + UpdateList.UpdateListFileName), System.IO.Path.Combine(this.m_TempPath, UpdateList.UpdateListFileName));
                e.Result = new CompleteResult(true, null);
            }
            catch (WebException exception)
            {
                e.Result = new CompleteResult(false, exception);
            }
        }

        /// <summary>
        /// Runs on the UI thread once the search is done. It swaps panelSearch for one of three
        /// panels (fail, no update, has update) and sets CurrentOperation so that the next Next
        /// press either closes the form or starts bgwUpdating.
        /// </summary>
        private void bgwSearchUpdate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                this.btnNext.Enabled = true;
                this.panelSearch.Visible = false;
                CompleteResult result = (CompleteResult) e.Result;
                if (!result.IsSuccessfull)
                {
                    this.CurrentOperation = UpdateStudio.UpdatePart.SearchFail;
                    this.panelSearchFail.Visible = true;
                    this.lSearchFailTitleContent.Text = UpdateStudio.Properties.Resources.SearchFailTitleContent;
                    this.lSearchFailInfo.Text = UpdateStudio.Properties.Resources.SearchFailInfo;
                    this.txtInfo.Text = UpdateStudio.Properties.Resources.UpdateListCannotDownload + Environment.NewLine + result.Exception.Message;
                    this.btnCancel.Enabled = false;
                    this.btnNext.Text = UpdateStudio.Properties.Resources.OperationClose;
                }
                else
                {
                    string fileName = System.IO.Path.Combine(this.m_TempPath, UpdateList.UpdateListFileName);
                    this.serverSetting = new UpdateList(fileName);
                    // Any difference in LastUpdateTime counts as an update, including a server
                    // time older than the local one.
                    if (!this.HasUpdate())
                    {
                        this.CurrentOperation = UpdateStudio.UpdatePart.NotHasUpdate;
                        this.panelNotHasUpdate.Visible = true;
                        this.lNotHasUpdate.Text = UpdateStudio.Properties.Resources.NotHasUpdate;
                        this.lNotHasUpdateAlready.Text = UpdateStudio.Properties.Resources.NotHasUpdateAlready;
                        this.lNotHasUpdateContent.Text = UpdateStudio.Properties.Resources.NotHasUpdateContent;
                        this.lHasNotUpdateTitle.Text = UpdateStudio.Properties.Resources.ThanksForUseTitle;
                        this.btnNext.Text = UpdateStudio.Properties.Resources.OperationOk;
                        this.btnCancel.Enabled = false;
                    }
                    else
                    {
                        this.panelHasUpdate.Visible = true;
                        this.btnNext.Text = UpdateStudio.Properties.Resources.OperationUpdate;
                        this.lHasUpdateContent.Text = UpdateStudio.Properties.Resources.HasUpdateContent;
                        this.lHasUpdateTitle.Text = UpdateStudio.Properties.Resources.HasUpdateTitle;
                        this.txtNeedUpdateTitle.Text = this.serverSetting.Description + "(" + this.serverSetting.Id + " " + this.serverSetting.Version + ")[" + this.serverSetting.LastUpdateTime + "]";
                        // UseLastUpdateTimeCompare has to be set before Compare, because Compare
                        // decides between list-only, self and file updates.
                        this.m_CompareList = new UpdateCompareList(this.localSetting, this.serverSetting);
                        this.m_CompareList.UseLastUpdateTimeCompare = this.m_UseLastUpdateTimeCompare;
                        UpdateCompareList.UpdateCompareResult compareResult = this.m_CompareList.Compare();
                        switch (compareResult)
                        {
                            // None means only the list changed, so bgwUpdating just copies the new
                            // list file over the local one.
                            case UpdateCompareList.UpdateCompareResult.None:
                                this.CurrentOperation = UpdateStudio.UpdatePart.UpdateList;
                                break;

                            case UpdateCompareList.UpdateCompareResult.NeedUpdateSelf:
                                // For a self update the title shows the updater file and its
                                // server modify date, replacing the application description set
                                // above.
                                this.txtNeedUpdateTitle.Text = UpdateStudio.Properties.Resources.UpdateFileDescription + "(" + UpdateList.UpdateFileName + ")[" + this.m_CompareList.ServerUpdate.ModifyDate + "]";
                                this.CurrentOperation = UpdateStudio.UpdatePart.UpdateSelf;
                                break;

                            case UpdateCompareList.UpdateCompareResult.HasUpdateFile:
                                // Content is a path relative to the server Url. If it cannot be
                                // fetched, the release notes stay as they were (empty at first)
                                // and the update still goes ahead.
                                if (!string.IsNullOrEmpty(this.serverSetting.Content))
                                {
                                    try
                                    {
                                        this.m_UpdatingContent = this.webClient.DownloadString(this.serverSetting.Url + this.serverSetting.Content);
                                    }
                                    catch (WebException)
                                    {
                                    }
                                }
                                this.txtHasUpdateContent.Text = this.m_UpdatingContent;
                                this.CurrentOperation = UpdateStudio.UpdatePart.UpdateFile;
                                break;
                        }
                        // In auto mode the Next click is simulated, so the update starts without
                        // the user having to press the button.
                        if (Auto)
                        {
                            this.btnNext_Click(this.btnNext, EventArgs.Empty);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does the actual update on the worker thread, with one branch per CurrentOperation.
        /// Progress goes out through ReportProgress, and any UI work goes through base.Invoke.
        /// Every branch that runs to the end deletes m_TempPath and reports success; early returns
        /// leave the temp folder in place.
        /// </summary>
        private void bgwUpdating_DoWork(object sender, DoWorkEventArgs e)
        {
            Collection<Process> occupyingProcesses;
            EventHandler disableCancel = null;
            // allProgress becomes the progress bar Maximum and currentProgress becomes its Value,
            // so each ProgressState must keep currentProgress within 0..allProgress.
            int allProgress = 1;
            int currentProgress = 1;
            string compressExtension = string.Empty;
            // For GZip or Deflate every server file name gets UpdateList.CompressExtension
            // appended, both in the download URL and in the temp file name; for other types the
            // extension stays empty.
            switch (this.serverSetting.CompressType)
            {
                case CompressType.GZip:
                case CompressType.Deflate:
                    compressExtension = UpdateList.CompressExtension;
                    break;
            }
            EventHandler showProcesses = null;
            switch (this.CurrentOperation)
            {
                case UpdateStudio.UpdatePart.UpdateList:
                    allProgress = 1;
                    // List-only update: overwriting the local list with the server copy makes both
                    // LastUpdateTime values equal, so HasUpdate reports nothing on the next run.
                    System.IO.File.Copy(this.serverSetting.FileName, this.localSetting.FileName, true);
                    this.bgwUpdating.ReportProgress(currentProgress, new ProgressState(allProgress, currentProgress));
                    break;

                case UpdateStudio.UpdatePart.UpdateSelf:
                {
                    // Three steps (download, decompress, copy), reported as 1, 2 and 3 out of 3.
                    allProgress = 3;
                    string spellFilename = System.IO.Path.Combine(this.m_TempPath, this.m_CompareList.ServerUpdate.Name + compressExtension);
                    // IsInsideFolder rejects a server name that resolves outside m_TempPath, for
                    // example one containing "..\"; the run then ends with a failed result and no
                    // download.
                    if (!IsInsideFolder(this.m_TempPath, spellFilename))
                    {
                        e.Result = new CompleteResult(false, new ArgumentException(this.m_CompareList.ServerUpdate.Name));
                        return;
                    }
                    this.bgwUpdating.ReportProgress(currentProgress, new ProgressState(allProgress, currentProgress, this.m_CompareList.ServerUpdate.Name, ProgressStatus.DownloadStart));
                    this.webClient.DownloadFile(this.localSetting.Url + this.m_CompareList.ServerUpdate.Name + compressExtension, spellFilename);
                    this.bgwUpdating.ReportProgress(currentProgress, new ProgressState(allProgress, currentProgress, this.m_CompareList.ServerUpdate.Name, ProgressStatus.DownloadFinish));
                    currentProgress++;
                    this.bgwUpdating.ReportProgress(currentProgress, new ProgressState(allProgress, currentProgress, this.m_CompareList.ServerUpdate.Name, ProgressStatus.DecompressStart));
                    // Decompress returns the file name with the extension removed when it
                    // decompresses, and the unchanged name when the type is not compressed, so
                    // newUpdateFileName always points at the usable file.
                    string newUpdateFileName = Decompress(this.serverSetting.CompressType, spellFilename);
                    this.bgwUpdating.ReportProgress(currentProgress, new ProgressState(allProgress, currentProgress, this.m_CompareList.ServerUpdate.Name, ProgressStatus.DecompressFinish));
                    currentProgress++;
                    this.bgwUpdating.ReportProgress(currentProgress, new ProgressState(allProgress, currentProgress, this.m_CompareList.ServerUpdate.Name, ProgressStatus.CopyStart));
                    // Any earlier backup is deleted first because File.Move throws when the
                    // destination already exists.
                    string backupFileName = System.IO.Path.Combine(Application.StartupPath, UpdateList.UpdateBackupFileName);
                    if (System.IO.File.Exists(backupFileName))
                    {
                        System.IO.File.Delete(backupFileName);
                    }
                    UpdateFile localUpdate;
                    // If the local list has no entry for the updater, a new entry pointing at the
                    // startup folder is added, so the Save below records the new updater's size
                    // and date.
                    if (this.m_CompareList.LocalUpdate == null)
                    {
                        localUpdate = new UpdateFile(Application.StartupPath, UpdateList.UpdateFileName);
                        this.localSetting.Files.Add(localUpdate);
                    }
                    else
                    {
                        localUpdate = this.m_CompareList.LocalUpdate;
                    }
                    localUpdate.CountOf = this.m_CompareList.ServerUpdate.CountOf;
                    localUpdate.ModifyDate = this.m_CompareList.ServerUpdate.ModifyDate;
                    localUpdate.Size = this.m_CompareList.ServerUpdate.Size;
                    // Moving the current updater to the backup name frees its path, so the Copy
                    // with overwrite false can put the new file there.
                    System.IO.File.Move(localUpdate.FullName, backupFileName);
                    System.IO.File.Copy(newUpdateFileName, localUpdate.FullName, false);
                    // Only the updater entry is saved and the server list is not copied here, so
                    // after the restart LastUpdateTime still differs and the next search goes on
                    // to the file update.
                    this.localSetting.Save();
                    this.bgwUpdating.ReportProgress(currentProgress, new ProgressState(allProgress, currentProgress, m_CompareList.ServerUpdate.Name, ProgressStatus.CopyFinish));
                    break;
                }
                case UpdateStudio.UpdatePart.UpdateFile:
                {
                    // The download phase reports 1..N out of N, while the decompress and copy
                    // phases below reset to 0 and report 0..N-1; with N = 3 that gives 1,2,3 and
                    // then 0,1,2 twice.
                    allProgress = this.m_CompareList.NeedUpdateFiles.Count;
                    int i = 0;
                    while (i < this.m_CompareList.NeedUpdateFiles.Count)
                    {
                        // The index moves on only when the WebClient is not busy; otherwise the
                        // loop checks again without downloading.
                        if (!this.webClient.IsBusy)
                        {
                            UpdateFile file = this.m_CompareList.NeedUpdateFiles[i];
                            this.bgwUpdating.ReportProgress(currentProgress, new ProgressState(allProgress, currentProgress, file.Name, ProgressStatus.DownloadStart));
                            string address = this.localSetting.Url + file.Name + compressExtension;
                            string tempFileName = System.IO.Path.Combine(this.m_TempPath, file.Name + compressExtension);
                            if (!IsInsideFolder(this.m_TempPath, tempFileName))
                            {
                                e.Result = new CompleteResult(false, new ArgumentException(file.Name));
                                return;
                            }
                            // Recorded before the download so that closing the form mid-download
                            // deletes this partial file.
                            m_CurrentOperateFile = tempFileName;
                            FileInfo info = new FileInfo(tempFileName);
                            // A temp file that already exists from an earlier run of the same
                            // version is used as it is and not downloaded again.
                            if (!info.Exists)
                            {
                                string directoryName = System.IO.Path.GetDirectoryName(tempFileName);
                                if (!Directory.Exists(directoryName))
                                {
                                    Directory.CreateDirectory(directoryName);
                                }
                                // False means the request was cancelled or the user declined a
                                // retry; e.Cancel makes the completion handler do nothing, because
                                // the form is already closing.
                                if (!this.DoDownloadFile(address, tempFileName))
                                {
                                    e.Cancel = true;
                                    return;
                                }
                            }
                            this.bgwUpdating.ReportProgress(currentProgress, new ProgressState(allProgress, currentProgress, file.Name, ProgressStatus.DownloadFinish));
                            i++;
                            currentProgress++;
                        }
                    }
                    // After all downloads succeed, Cancel is disabled through Invoke because the
                    // control belongs to the UI thread; from here on the installed files are being
                    // overwritten.
                    m_CurrentOperateFile = string.Empty;
                    if (disableCancel == null)
                    {
                        disableCancel = (at, m) => this.btnCancel.Enabled = false;
                    }
                    base.Invoke(disableCancel);
                    currentProgress = 0;
                    for (int k = 0; k < this.m_CompareList.NeedUpdateFiles.Count; k++)
                    {
                        UpdateFile file = this.m_CompareList.NeedUpdateFiles[k];
                        this.bgwUpdating.ReportProgress(currentProgress, new ProgressState(allProgress, currentProgress, file.Name, ProgressStatus.DecompressStart));
                        string tmpFilename = System.IO.Path.Combine(this.m_TempPath, file.Name + compressExtension);
                        m_CurrentOperateFile = tmpFilename;
                        Decompress(this.serverSetting.CompressType, tmpFilename);
                        // The compressed download is deleted once expanded; when the type is not
                        // compressed the downloaded file is itself the source for the copy and is
                        // kept.
                        if (!string.IsNullOrEmpty(compressExtension))
                        {
                            System.IO.File.Delete(tmpFilename);
                        }
                        this.bgwUpdating.ReportProgress(currentProgress, new ProgressState(allProgress, currentProgress, file.Name, ProgressStatus.DecompressFinish));
                        currentProgress++;
                    }
                    m_CurrentOperateFile = string.Empty;
                    // Looks for running processes that have one of the target files loaded, or
                    // that run the program named by the second command-line argument.
                    occupyingProcesses = this.FindOccupationOfProcesses(false);
                    if (occupyingProcesses.Count != 0)
                    {
                        if (showProcesses == null)
                        {
                            showProcesses = delegate (object at, EventArgs m) {
                                ShowProcessDialog dialog = new ShowProcessDialog();
                                dialog.Processes = occupyingProcesses;
                                dialog.ShowDialog(this);
                            };
                        }
                        // Invoke blocks the worker until the modal ShowProcessDialog is closed, so
                        // copying waits for the user to deal with the listed processes.
                        base.Invoke(showProcesses);
                    }
                    try
                    {
                        currentProgress = 0;
                        for (int m = 0; m < this.m_CompareList.NeedUpdateFiles.Count; m++)
                        {
                            UpdateFile file = this.m_CompareList.NeedUpdateFiles[m];
                            this.bgwUpdating.ReportProgress(currentProgress, new ProgressState(allProgress, currentProgress, file.Name, ProgressStatus.CopyStart));
                            // The copy source is the name without the compress extension: the
                            // decompressed output, or the download itself when nothing was
                            // compressed.
                            string sourceFileName = System.IO.Path.Combine(this.m_TempPath, file.Name);
                            string directoryName = System.IO.Path.GetDirectoryName(file.FullName);
                            if (!System.IO.Directory.Exists(directoryName))
                            {
                                Directory.CreateDirectory(directoryName);
                            }
                            FileInfo target = new FileInfo(file.FullName);
                            // File.Copy with overwrite throws on a read-only target, so that flag
                            // is cleared first.
                            if (target.Exists && target.IsReadOnly)
                            {
                                target.IsReadOnly = false;
                            }
                            System.IO.File.Copy(sourceFileName, file.FullName, true);
                            System.IO.File.Delete(sourceFileName);
                            this.bgwUpdating.ReportProgress(currentProgress, new ProgressState(allProgress, currentProgress, file.Name, ProgressStatus.CopyFinish));
                            currentProgress++;
                        }
                    }
                    catch (IOException exception)
                    {
                        // On an IOException (such as a file in use) the method returns before
                        // deleting m_TempPath, so the remaining files are still there for the
                        // RunOnce entry written by DoSpellOnRestart.
                        this.CurrentOperation = UpdateStudio.UpdatePart.RestartComputerToCopyFile;
                        e.Result = new CompleteResult(false, exception);
                        return;
                    }
                    string path = string.Empty;
                    // AfterExcute is resolved against the startup folder and runs only if it stays
                    // inside that folder and exists; the worker waits for it to exit with no time
                    // limit.
                    if (!string.IsNullOrEmpty(this.serverSetting.AfterExcute))
                    {
                        path = System.IO.Path.Combine(Application.StartupPath, this.serverSetting.AfterExcute);
                        if (IsInsideFolder(Application.StartupPath, path) && System.IO.File.Exists(path))
                        {
                            ProcessStartInfo startInfo = new ProcessStartInfo {
                                WindowStyle = ProcessWindowStyle.Hidden,
                                FileName = path,
                                WorkingDirectory = System.IO.Path.GetDirectoryName(path)
                            };
                            System.Diagnostics.Process.Start(startInfo).WaitForExit();
                        }
                    }
                    for (int n = 0; n < this.m_CompareList.NeedUpdateFiles.Count; n++)
                    {
                        UpdateFile file = this.m_CompareList.NeedUpdateFiles[n];
                        // Files marked Regist are registered silently with Regsvr32; each wait is
                        // capped at 7000 ms, and the update goes on after the timeout.
                        if (file.Regist && System.IO.File.Exists(file.FullName))
                        {
                            ProcessStartInfo regsvr = new ProcessStartInfo("Regsvr32", " /s \"" + file.FullName + "\"") {
                                WorkingDirectory = System.IO.Path.GetDirectoryName(file.FullName),
                                WindowStyle = ProcessWindowStyle.Hidden,
                                UseShellExecute = false
                            };
                            System.Diagnostics.Process.Start(regsvr).WaitForExit(7000);
                        }
                    }
                    // The update has completed, so any pending RunOnce copy entry from an earlier
                    // failed run is removed.
                    DeleteRestartSpell();
                    // Copying the server list last means the local list records the new
                    // LastUpdateTime only after every file was installed.
                    System.IO.File.Copy(this.serverSetting.FileName, this.localSetting.FileName, true);
                    break;
                }
            }
            // The temp folder and everything left in it are removed recursively before success is
            // reported.
            Directory.Delete(this.m_TempPath, true);
            e.Result = new CompleteResult(true, null);
        }

        /// <summary>
        /// Runs on the UI thread for each ReportProgress. Maximum is set before Value so that the
        /// Value always fits the current range.
        /// </summary>
        private void bgwUpdating_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ProgressState userState = (ProgressState) e.UserState;
            this.progUpdating.Maximum = userState.AllProgress;
            this.progUpdating.Value = userState.CurrentProgress;
            string status = userState.Status.ToString();
            // The status enum name drives the log: "DecompressStart" becomes "Decompress" followed
            // by the file name, and any "...Finish" status ends the line with the finished tip.
            if (status.Contains("Start"))
            {
                status = status.Replace("Start", string.Empty);
                this.txtProgDetail.AppendText(status + " " + UpdateStudio.Properties.Resources.TipsPosText + userState.FileName + " ");
            }
            if (status.Contains("Finish"))
            {
                this.txtProgDetail.AppendText(UpdateStudio.Properties.Resources.TipsPosText + UpdateStudio.Properties.Resources.TipsFinished + Environment.NewLine);
            }
        }

        /// <summary>
        /// Cancelled runs change nothing here. An exception thrown in DoWork shows its message and
        /// closes the form; otherwise the CompleteResult chooses between the completion path and
        /// the failure path.
        /// </summary>
        private void bgwUpdating_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                if (e.Error != null)
                {
                    MessageBox.Show(this, e.Error.Message, UpdateStudio.Properties.Resources.SearchFailTitleContent, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    base.Close();
                    return;
                }
                CompleteResult result = (CompleteResult) e.Result;
                if (result.IsSuccessfull)
                {
                    this.btnNext.Text = UpdateStudio.Properties.Resources.OperationComplete;
                    // After a self update, Next has to restart the new updater, so the state
                    // becomes RestartSelf and the completion detail label is hidden.
                    if (this.CurrentOperation == UpdateStudio.UpdatePart.UpdateSelf)
                    {
                        this.btnNext.Text = UpdateStudio.Properties.Resources.OperationRestart;
                        this.lCompleteContent.Visible = false;
                        this.CurrentOperation = UpdateStudio.UpdatePart.RestartSelf;
                    }
                    else
                    {
                        this.CurrentOperation = UpdateStudio.UpdatePart.Finished;
                    }
                    this.btnNext.Enabled = true;
                    this.btnCancel.Enabled = false;
                    // In auto mode the restart happens at once by simulating the click.
                    if (Auto && (this.CurrentOperation == UpdateStudio.UpdatePart.RestartSelf))
                    {
                        this.btnNext_Click(this.btnNext, EventArgs.Empty);
                    }
                    // With PauseAtDownloadOver the updating panel stays up and Next goes to
                    // UpdateOver, which shows the completion panel; otherwise the completion panel
                    // is shown now.
                    if (m_PauseAtDownloadOver && (this.CurrentOperation != UpdateStudio.UpdatePart.RestartSelf))
                    {
                        this.CurrentOperation = UpdateStudio.UpdatePart.UpdateOver;
                        this.btnNext.Text = UpdateStudio.Properties.Resources.OperationNext;
                    }
                    else
                    {
                        this.panelComplete.Visible = true;
                        this.panelUpdating.Visible = false;
                        this.lCompleteFinished.Text = string.Format(UpdateStudio.Properties.Resources.CompleteFinished, this.serverSetting.Description);
                        if (this.CurrentOperation == UpdateStudio.UpdatePart.RestartSelf)
                        {
                            this.lCompleteFinished.Text = string.Format(UpdateStudio.Properties.Resources.CompleteFinished, UpdateStudio.Properties.Resources.UpdateFileDescription);
                        }
                        this.lCompleteTitle.Text = UpdateStudio.Properties.Resources.CompleteTitle;
                        this.lCompleteContent.Text = UpdateStudio.Properties.Resources.NotHasUpdateContent;
                    }
                }
                else
                {
                    // Only the deferred-copy case asks about a restart; any other failure (such as
                    // a rejected file name) closes the form without a message.
                    if (this.CurrentOperation == UpdateStudio.UpdatePart.RestartComputerToCopyFile)
                    {
                        DialogResult dr = MessageBox.Show(this, UpdateStudio.Properties.Resources.IOExceptionAndRestartComputerMessage, UpdateStudio.Properties.Resources.RestartComputerMessage, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                        // DoSpellOnRestart writes the RunOnce entry whatever the answer is, and
                        // restarts only on OK.
                        this.DoSpellOnRestart(dr);
                    }
                    base.Close();
                }
            }
        }

        /// <summary>
        /// In the proxy step Cancel only hides panelProxy and goes back to Welcome. The radio and
        /// text choices are kept, and the Proxy getter still reads them at the next Welcome step.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (this.CurrentOperation == UpdateStudio.UpdatePart.SetupProxy)
            {
                this.CurrentOperation = UpdateStudio.UpdatePart.Welcome;
                this.btnNext.Text = UpdateStudio.Properties.Resources.OperationNext;
                this.panelProxy.Visible = false;
            }
            else
            {
                base.Close();
            }
        }

        /// <summary>
        /// Dispatches on CurrentOperation; each case does the step's work and sets the next state.
        /// States without a case, such as SearchFail and NotHasUpdate, close the form.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            switch (this.CurrentOperation)
            {
                // The start mutex is released and closed, with MutexReleased set first, before the
                // updater is started again from the startup folder with the same command line;
                // this form then closes.
                case UpdateStudio.UpdatePart.RestartSelf:
                    Program.MutexReleased = true;
                    Program.MutexStart.ReleaseMutex();
                    Program.MutexStart.Close();
                    Process.Start(System.IO.Path.Combine(Application.StartupPath, UpdateList.UpdateFileName), CommandLineArgs.Default.ToString());
                    base.Close();
                    break;

                case UpdateStudio.UpdatePart.SetupProxy:
                    // Leaves the proxy step only if a test request through the chosen proxy
                    // succeeds; otherwise it stays on the proxy panel.
                    if (this.ValidProxy())
                    {
                        this.CurrentOperation = UpdateStudio.UpdatePart.Welcome;
                        this.btnNext.Text = UpdateStudio.Properties.Resources.OperationNext;
                        this.panelProxy.Visible = false;
                    }
                    break;

                case UpdateStudio.UpdatePart.Welcome:
                    // The Proxy getter throws FormatException when the custom port is not a
                    // number; the wizard then stays on Welcome.
                    try
                    {
                        this.webClient.Proxy = this.Proxy;
                    }
                    catch (FormatException)
                    {
                        MessageBox.Show(this, UpdateStudio.Properties.Resources.FormatException, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    }
                    this.CurrentOperation = UpdateStudio.UpdatePart.Search;
                    this.btnNext.Text = UpdateStudio.Properties.Resources.OperationWait;
                    this.btnNext.Enabled = false;
                    this.panelSearch.Visible = true;
                    this.panelWelcome.Visible = false;
                    this.lSearchTitle.Text = UpdateStudio.Properties.Resources.SearchTitleContent;
                    // Credentials are set only when the local list has a user name, and UTF-8
                    // decoding applies to the DownloadString of the release notes.
                    if (!string.IsNullOrEmpty(this.localSetting.Credentials.UserName))
                    {
                        this.webClient.Credentials = this.localSetting.Credentials;
                    }
                    this.webClient.Encoding = Encoding.UTF8;
                    this.bgwSearchUpdate.RunWorkerAsync();
                    break;

                // All three update kinds share the same UI change and are then told apart inside
                // bgwUpdating_DoWork by CurrentOperation.
                case UpdateStudio.UpdatePart.UpdateList:
                case UpdateStudio.UpdatePart.UpdateSelf:
                case UpdateStudio.UpdatePart.UpdateFile:
                    this.panelHasUpdate.Visible = false;
                    this.panelUpdating.Visible = true;
                    this.lUpdatingTitle.Text = UpdateStudio.Properties.Resources.UpdatingTitle;
                    this.btnNext.Enabled = false;
                    this.btnNext.Text = UpdateStudio.Properties.Resources.OperationWait;
                    this.pagUpdateContent.Text = UpdateStudio.Properties.Resources.ShowContent;
                    this.pagShowDetail.Text = UpdateStudio.Properties.Resources.ShowDetail;
                    this.txtUpdatingContent.Text = this.m_UpdatingContent;
                    this.bgwUpdating.RunWorkerAsync();
                    break;

                // Launches the target program (see StartApp) and closes the updater.
                case UpdateStudio.UpdatePart.Finished:
                    StartApp(this.serverSetting.EntryPoint);
                    base.Close();
                    break;

                // The deferred completion screen from PauseAtDownloadOver; the next Next press
                // goes to Finished.
                case UpdateStudio.UpdatePart.UpdateOver:
                    this.panelComplete.Visible = true;
                    this.panelUpdating.Visible = false;
                    this.lCompleteFinished.Text = string.Format(UpdateStudio.Properties.Resources.CompleteFinished, this.serverSetting.Description);
                    this.lCompleteTitle.Text = UpdateStudio.Properties.Resources.CompleteTitle;
                    this.lCompleteContent.Text = UpdateStudio.Properties.Resources.NotHasUpdateContent;
                    this.btnNext.Text = UpdateStudio.Properties.Resources.OperationComplete;
                    this.CurrentOperation = UpdateStudio.UpdatePart.Finished;
                    break;

                default:
                    base.Close();
                    break;
            }
        }

        /// <summary>
        /// Shows panelProxy without hiding panelWelcome; panelProxy is added to the form first, so
        /// it is first in z-order and drawn above the welcome panel where they overlap.
        /// </summary>
        private void btnSetupAdvance_Click(object sender, EventArgs e)
        {
            this.CurrentOperation = UpdateStudio.UpdatePart.SetupProxy;
            this.panelProxy.Visible = true;
            this.btnNext.Text = UpdateStudio.Properties.Resources.OperationOk;
            this.lConnectSetup.Text = UpdateStudio.Properties.Resources.ConnectSetupTitleContent;
            this.chkProxyNotUse.Text = UpdateStudio.Properties.Resources.ProxyNotUseCheck;
            this.chkProxyUseCustom.Text = UpdateStudio.Properties.Resources.ProxyUseCustomCheck;
            this.chkProxyUseIE.Text = UpdateStudio.Properties.Resources.ProxyUseIECheck;
            this.chkProxyUseUserName.Text = UpdateStudio.Properties.Resources.ProxyUseUserNameCheck;
            this.lUserName.Text = UpdateStudio.Properties.Resources.UserName;
            this.lPassword.Text = UpdateStudio.Properties.Resources.Password;
            this.lPort.Text = UpdateStudio.Properties.Resources.ProxyPort;
            this.lAddress.Text = UpdateStudio.Properties.Resources.ProxyAddress;
            this.btnTestProxy.Text = UpdateStudio.Properties.Resources.TestProxy;
        }

        /// <summary>
        /// ValidProxy shows its own failure messages, so only success needs a message here.
        /// </summary>
        private void btnTestProxy_Click(object sender, EventArgs e)
        {
            if (this.ValidProxy())
            {
                MessageBox.Show(this, UpdateStudio.Properties.Resources.ConnectSuccessMessage, UpdateStudio.Properties.Resources.AccessSuccess, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Leaving the custom option clears the address and port and unchecks the credential box;
        /// that in turn runs chkProxyUseUserName_CheckedChanged and clears the user name and
        /// password.
        /// </summary>
        private void chkProxyUseCustom_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkProxyUseCustom.Checked)
            {
                this.txtIp.Enabled = true;
                this.txtPort.Enabled = true;
                this.chkProxyUseUserName.Enabled = true;
            }
            else
            {
                this.txtIp.Text = string.Empty;
                this.txtPort.Text = string.Empty;
                this.chkProxyUseUserName.Checked = false;
                this.txtIp.Enabled = false;
                this.txtPort.Enabled = false;
                this.chkProxyUseUserName.Enabled = false;
            }
        }

        private void chkProxyUseUserName_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkProxyUseUserName.Checked)
            {
                this.txtUserName.Enabled = true;
                this.txtPassword.Enabled = true;
            }
            else
            {
                this.txtUserName.Text = string.Empty;
                this.txtPassword.Text = string.Empty;
                this.txtUserName.Enabled = false;
                this.txtPassword.Enabled = false;
            }
        }

        /// <summary>
        /// Expands tmpFilename next to itself and returns the output path. A missing file, or a
        /// type that is neither GZip nor Deflate, returns tmpFilename unchanged with nothing
        /// written.
        /// </summary>
        private static string Decompress(CompressType compressType, string tmpFilename)
        {
            string fileName = tmpFilename;
            if (System.IO.File.Exists(tmpFilename))
            {
                switch (compressType)
                {
                    case CompressType.GZip:
                    {
                        // string.Replace removes every occurrence of the extension text in the
                        // path, not only the suffix; FileMode.Create truncates any earlier output.
                        fileName = tmpFilename.Replace(UpdateList.CompressExtension, string.Empty);
                        using (System.IO.FileStream target = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, FileShare.Read))
                        {
                            using (System.IO.FileStream source = new FileStream(tmpFilename, System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.Read))
                            {
                                using (GZipStream gzip = new GZipStream(source, CompressionMode.Decompress))
                                {
                                    // Copies in 256 KiB chunks until Read returns 0, which marks
                                    // the end of the decompressed stream.
                                    byte[] buffer = new byte[0x40000];
                                    int count = gzip.Read(buffer, 0, buffer.Length);
                                    while (count != 0)
                                    {
                                        target.Write(buffer, 0, count);
                                        count = gzip.Read(buffer, 0, buffer.Length);
                                    }
                                }
                            }
                        }
                        break;
                    }
                    case CompressType.Deflate:
                    {
                        fileName = tmpFilename.Replace(UpdateList.CompressExtension, string.Empty);
                        using (System.IO.FileStream target = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, FileShare.Read))
                        {
                            using (System.IO.FileStream source = new FileStream(tmpFilename, System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.Read))
                            {
                                using (DeflateStream deflate = new DeflateStream(source, CompressionMode.Decompress))
                                {
                                    byte[] buffer = new byte[0x40000];
                                    int count = deflate.Read(buffer, 0, buffer.Length);
                                    while (count != 0)
                                    {
                                        target.Write(buffer, 0, count);
                                        count = deflate.Read(buffer, 0, buffer.Length);
                                    }
                                }
                            }
                        }
                        break;
                    }
                }
            }
            return fileName;
        }

        /// <summary>
        /// Removes the UpdateCopyTemp value written by DoSpellOnRestart. OpenSubKey returns null
        /// when the RunOnce key does not exist, and DeleteValue with false does not throw when the
        /// value is absent.
        /// </summary>
        public static void DeleteRestartSpell()
        {
            RegistryKey LMkey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\RunOnce", true);
            if (LMkey != null)
            {
                LMkey.DeleteValue("UpdateCopyTemp", false);
                LMkey.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Downloads synchronously and returns true on success. On failure it asks the user through
        /// Invoke; a Yes answer calls itself again to retry, so each retry adds one level of
        /// recursion, and the method returns false on cancel or No.
        /// </summary>
        private bool DoDownloadFile(string address, string tempFileName)
        {
            try
            {
                this.webClient.DownloadFile(new Uri(address), tempFileName);
            }
            catch (WebException exception)
            {
                // A cancelled request returns false at once without asking.
                if (exception.Status == WebExceptionStatus.RequestCanceled)
                {
                    return false;
                }
                // Runs on the UI thread and returns true when the user stops: it deletes the
                // partial file and closes the form. A timeout gets a retry message in place of the
                // general failure text.
                BreakHandle handle = delegate {
                    string content = string.Format(UpdateStudio.Properties.Resources.UpdatingFailureMessage, exception.Message);
                    string title = UpdateStudio.Properties.Resources.SearchFailTitleContent;
                    if (exception.Status == WebExceptionStatus.Timeout)
                    {
                        content = UpdateStudio.Properties.Resources.DownloadRetry;
                        title = UpdateStudio.Properties.Resources.AccessTimeOut;
                    }
                    if (MessageBox.Show(this, content, title, MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == DialogResult.No)
                    {
                        if (System.IO.File.Exists(tempFileName))
                        {
                            System.IO.File.Delete(tempFileName);
                        }
                        this.Close();
                        return true;
                    }
                    return false;
                };
                // Invoke returns the delegate's value as object, so the cast gives the stop
                // decision: true stops, false retries.
                if (((bool) base.Invoke(handle)))
                {
                    return false;
                }
                return this.DoDownloadFile(address, tempFileName);
            }
            return true;
        }

        /// <summary>
        /// Writes a RunOnce value under HKLM that starts this executable again with a quoted
        /// CopyTemp argument pointing at m_TempPath; RunOnce values run once at the next logon.
        /// </summary>
        private void DoSpellOnRestart(DialogResult dr)
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\RunOnce", true);
            if (key != null)
            {
                // The quotes around CopyTemp=path keep a temp path that contains spaces as one
                // argument.
                key.SetValue("UpdateCopyTemp", Application.ExecutablePath + " \"CopyTemp=" + this.m_TempPath + "\"", RegistryValueKind.String);
                key.Close();
            }
            // The dialog passed in offers OK and Cancel; OK restarts the machine immediately with
            // a zero delay.
            if ((dr == DialogResult.Yes) || (dr == DialogResult.OK))
            {
                Process.Start("shutdown", "-r  -t  0");
            }
        }

        /// <summary>
        /// Collects running processes that block the update: ones with a target file loaded as a
        /// module, and ones whose main module is CommandLineArgs.Default[1]. Each process is added
        /// at most once; when close is true, Process.Close is called on each, which releases this
        /// object's handle and does not end the process.
        /// </summary>
        private Collection<Process> FindOccupationOfProcesses(bool close)
        {
            Collection<Process> processes = new Collection<Process>();
            bool found = false;
            foreach (Process process in Process.GetProcesses())
            {
                found = false;
                try
                {
                    // Processes whose names contain "Update" or ".vshost" are skipped. Reading
                    // Modules can throw for processes this account cannot open, and the outer
                    // catch skips those.
                    if (!process.ProcessName.Contains("Update") && !process.ProcessName.Contains(".vshost"))
                    {
                        foreach (ProcessModule module in process.Modules)
                        {
                            string fileName = module.FileName;
                            foreach (UpdateFile file in this.m_CompareList.NeedUpdateFiles)
                            {
                                string fullName = file.FullName;
                                // Paths are compared ordinally and ignoring case; once a match is
                                // found, both loops stop for this process.
                                if (fileName.Equals(fullName, StringComparison.OrdinalIgnoreCase))
                                {
                                    if (!processes.Contains(process))
                                    {
                                        processes.Add(process);
                                    }
                                    found = true;
                                    break;
                                }
                            }
                            if (found)
                            {
                                break;
                            }
                        }
                        try
                        {
                            // A missing second command-line argument throws
                            // ArgumentOutOfRangeException, which is ignored, so only the module
                            // check applies then.
                            if (process.MainModule.FileName.Equals(CommandLineArgs.Default[1], StringComparison.OrdinalIgnoreCase) && !processes.Contains(process))
                            {
                                processes.Add(process);
                            }
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            if (close)
            {
                foreach (Process process in processes)
                {
                    process.Close();
                }
            }
            return processes;
        }

        /// <summary>
        /// Returns true when path resolves to somewhere under baseFolder. Both are made absolute,
        /// so "..\" parts are resolved before the prefix check.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            // The separator added to the root stops partial-name matches: with root "C:\T\A\", the
            // path "C:\T\AB\x" fails, although "C:\T\A" alone would be a prefix of it.
            string root = System.IO.Path.GetFullPath(baseFolder).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
            string full = System.IO.Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Equality of the two LastUpdateTime values is the whole test; the file lists are compared
        /// only by UpdateCompareList.
        /// </summary>
        private bool HasUpdate()
        {
            return !this.serverSetting.LastUpdateTime.Equals(this.localSetting.LastUpdateTime);
        }

        /// <summary>
        /// Builds every control. Each wizard step is a Panel placed directly on the form, and
        /// handlers switch steps by changing Visible; bgwUpdating allows cancellation, which
        /// UpdateForm_FormClosing relies on when it calls CancelAsync.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(UpdateForm));
            this.pictureBox1 = new PictureBox();
            this.btnNext = new Button();
            this.btnCancel = new Button();
            this.groupBox1 = new GroupBox();
            this.panelWelcome = new Panel();
            this.btnSetupAdvance = new Button();
            this.lWelNextTip = new Label();
            this.lWelUseContent = new Label();
            this.lWelAppDescription = new Label();
            this.lWelTitleContent = new Label();
            this.panelSearch = new Panel();
            this.progSearch = new ProgressBar();
            this.lSearchTitle = new Label();
            this.panelSearchFail = new Panel();
            this.lSearchFailInfo = new Label();
            this.txtInfo = new TextBox();
            this.lSearchFailTitleContent = new Label();
            this.panelHasUpdate = new Panel();
            this.txtHasUpdateContent = new TextBox();
            this.lHasUpdateContent = new Label();
            this.txtNeedUpdateTitle = new TextBox();
            this.lHasUpdateTitle = new Label();
            this.panelProxy = new Panel();
            this.btnTestProxy = new Button();
            this.chkProxyUseUserName = new CheckBox();
            this.txtPassword = new TextBox();
            this.lPassword = new Label();
            this.txtUserName = new TextBox();
            this.lUserName = new Label();
            this.txtPort = new TextBox();
            this.lPort = new Label();
            this.txtIp = new TextBox();
            this.lAddress = new Label();
            this.chkProxyUseCustom = new RadioButton();
            this.chkProxyUseIE = new RadioButton();
            this.chkProxyNotUse = new RadioButton();
            this.lConnectSetup = new Label();
            this.bgwSearchUpdate = new BackgroundWorker();
            this.panelNotHasUpdate = new Panel();
            this.lNotHasUpdateContent = new Label();
            this.lNotHasUpdateAlready = new Label();
            this.lNotHasUpdate = new Label();
            this.lHasNotUpdateTitle = new Label();
            this.panelUpdating = new Panel();
            this.tabUpdating = new TabControl();
            this.pagUpdateContent = new TabPage();
            this.txtUpdatingContent = new TextBox();
            this.pagShowDetail = new TabPage();
            this.txtProgDetail = new TextBox();
            this.progUpdating = new ProgressBar();
            this.lUpdatingTitle = new Label();
            this.bgwUpdating = new BackgroundWorker();
            this.panelComplete = new Panel();
            this.lCompleteContent = new Label();
            this.lCompleteFinished = new Label();
            this.lCompleteTitle = new Label();
            ((ISupportInitialize) this.pictureBox1).BeginInit();
            this.panelWelcome.SuspendLayout();
            this.panelSearch.SuspendLayout();
            this.panelSearchFail.SuspendLayout();
            this.panelHasUpdate.SuspendLayout();
            this.panelProxy.SuspendLayout();
            this.panelNotHasUpdate.SuspendLayout();
            this.panelUpdating.SuspendLayout();
            this.tabUpdating.SuspendLayout();
            this.pagUpdateContent.SuspendLayout();
            this.pagShowDetail.SuspendLayout();
            this.panelComplete.SuspendLayout();
            base.SuspendLayout();
            this.pictureBox1.BorderStyle = BorderStyle.Fixed3D;
            manager.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.btnNext.BackColor = Color.FromArgb(0xd7, 0xdb, 0xfb);
            manager.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            this.btnCancel.BackColor = Color.FromArgb(0xd7, 0xdb, 0xfb);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            manager.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            manager.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.panelWelcome.Controls.Add(this.btnSetupAdvance);
            this.panelWelcome.Controls.Add(this.lWelNextTip);
            this.panelWelcome.Controls.Add(this.lWelUseContent);
            this.panelWelcome.Controls.Add(this.lWelAppDescription);
            this.panelWelcome.Controls.Add(this.lWelTitleContent);
            manager.ApplyResources(this.panelWelcome, "panelWelcome");
            this.panelWelcome.Name = "panelWelcome";
            this.btnSetupAdvance.BackColor = Color.FromArgb(0xd7, 0xdb, 0xfb);
            manager.ApplyResources(this.btnSetupAdvance, "btnSetupAdvance");
            this.btnSetupAdvance.Name = "btnSetupAdvance";
            this.btnSetupAdvance.UseVisualStyleBackColor = false;
            this.btnSetupAdvance.Click += new EventHandler(this.btnSetupAdvance_Click);
            manager.ApplyResources(this.lWelNextTip, "lWelNextTip");
            this.lWelNextTip.Name = "lWelNextTip";
            manager.ApplyResources(this.lWelUseContent, "lWelUseContent");
            this.lWelUseContent.Name = "lWelUseContent";
            manager.ApplyResources(this.lWelAppDescription, "lWelAppDescription");
            this.lWelAppDescription.Name = "lWelAppDescription";
            manager.ApplyResources(this.lWelTitleContent, "lWelTitleContent");
            this.lWelTitleContent.Name = "lWelTitleContent";
            this.panelSearch.Controls.Add(this.progSearch);
            this.panelSearch.Controls.Add(this.lSearchTitle);
            manager.ApplyResources(this.panelSearch, "panelSearch");
            this.panelSearch.Name = "panelSearch";
            manager.ApplyResources(this.progSearch, "progSearch");
            this.progSearch.Name = "progSearch";
            this.progSearch.Style = ProgressBarStyle.Marquee;
            this.progSearch.Value = 10;
            manager.ApplyResources(this.lSearchTitle, "lSearchTitle");
            this.lSearchTitle.Name = "lSearchTitle";
            this.panelSearchFail.Controls.Add(this.lSearchFailInfo);
            this.panelSearchFail.Controls.Add(this.txtInfo);
            this.panelSearchFail.Controls.Add(this.lSearchFailTitleContent);
            manager.ApplyResources(this.panelSearchFail, "panelSearchFail");
            this.panelSearchFail.Name = "panelSearchFail";
            manager.ApplyResources(this.lSearchFailInfo, "lSearchFailInfo");
            this.lSearchFailInfo.Name = "lSearchFailInfo";
            this.txtInfo.BackColor = SystemColors.Window;
            manager.ApplyResources(this.txtInfo, "txtInfo");
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            manager.ApplyResources(this.lSearchFailTitleContent, "lSearchFailTitleContent");
            this.lSearchFailTitleContent.Name = "lSearchFailTitleContent";
            this.panelHasUpdate.Controls.Add(this.txtHasUpdateContent);
            this.panelHasUpdate.Controls.Add(this.lHasUpdateContent);
            this.panelHasUpdate.Controls.Add(this.txtNeedUpdateTitle);
            this.panelHasUpdate.Controls.Add(this.lHasUpdateTitle);
            manager.ApplyResources(this.panelHasUpdate, "panelHasUpdate");
            this.panelHasUpdate.Name = "panelHasUpdate";
            this.txtHasUpdateContent.BackColor = SystemColors.Window;
            manager.ApplyResources(this.txtHasUpdateContent, "txtHasUpdateContent");
            this.txtHasUpdateContent.Name = "txtHasUpdateContent";
            this.txtHasUpdateContent.ReadOnly = true;
            manager.ApplyResources(this.lHasUpdateContent, "lHasUpdateContent");
            this.lHasUpdateContent.Name = "lHasUpdateContent";
            this.txtNeedUpdateTitle.BackColor = SystemColors.Window;
            manager.ApplyResources(this.txtNeedUpdateTitle, "txtNeedUpdateTitle");
            this.txtNeedUpdateTitle.Name = "txtNeedUpdateTitle";
            this.txtNeedUpdateTitle.ReadOnly = true;
            manager.ApplyResources(this.lHasUpdateTitle, "lHasUpdateTitle");
            this.lHasUpdateTitle.Name = "lHasUpdateTitle";
            this.panelProxy.Controls.Add(this.btnTestProxy);
            this.panelProxy.Controls.Add(this.chkProxyUseUserName);
            this.panelProxy.Controls.Add(this.txtPassword);
            this.panelProxy.Controls.Add(this.lPassword);
            this.panelProxy.Controls.Add(this.txtUserName);
            this.panelProxy.Controls.Add(this.lUserName);
            this.panelProxy.Controls.Add(this.txtPort);
            this.panelProxy.Controls.Add(this.lPort);
            this.panelProxy.Controls.Add(this.txtIp);
            this.panelProxy.Controls.Add(this.lAddress);
            this.panelProxy.Controls.Add(this.chkProxyUseCustom);
            this.panelProxy.Controls.Add(this.chkProxyUseIE);
            this.panelProxy.Controls.Add(this.chkProxyNotUse);
            this.panelProxy.Controls.Add(this.lConnectSetup);
            manager.ApplyResources(this.panelProxy, "panelProxy");
            this.panelProxy.Name = "panelProxy";
            this.btnTestProxy.BackColor = Color.FromArgb(0xd7, 0xdb, 0xfb);
            manager.ApplyResources(this.btnTestProxy, "btnTestProxy");
            this.btnTestProxy.Name = "btnTestProxy";
            this.btnTestProxy.UseVisualStyleBackColor = false;
            this.btnTestProxy.Click += new EventHandler(this.btnTestProxy_Click);
            manager.ApplyResources(this.chkProxyUseUserName, "chkProxyUseUserName");
            this.chkProxyUseUserName.Name = "chkProxyUseUserName";
            this.chkProxyUseUserName.UseVisualStyleBackColor = true;
            this.chkProxyUseUserName.CheckedChanged += new EventHandler(this.chkProxyUseUserName_CheckedChanged);
            manager.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            manager.ApplyResources(this.lPassword, "lPassword");
            this.lPassword.Name = "lPassword";
            manager.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.Name = "txtUserName";
            manager.ApplyResources(this.lUserName, "lUserName");
            this.lUserName.Name = "lUserName";
            manager.ApplyResources(this.txtPort, "txtPort");
            this.txtPort.Name = "txtPort";
            manager.ApplyResources(this.lPort, "lPort");
            this.lPort.Name = "lPort";
            manager.ApplyResources(this.txtIp, "txtIp");
            this.txtIp.Name = "txtIp";
            manager.ApplyResources(this.lAddress, "lAddress");
            this.lAddress.Name = "lAddress";
            manager.ApplyResources(this.chkProxyUseCustom, "chkProxyUseCustom");
            this.chkProxyUseCustom.Name = "chkProxyUseCustom";
            this.chkProxyUseCustom.UseVisualStyleBackColor = true;
            this.chkProxyUseCustom.CheckedChanged += new EventHandler(this.chkProxyUseCustom_CheckedChanged);
            manager.ApplyResources(this.chkProxyUseIE, "chkProxyUseIE");
            this.chkProxyUseIE.Name = "chkProxyUseIE";
            this.chkProxyUseIE.UseVisualStyleBackColor = true;
            manager.ApplyResources(this.chkProxyNotUse, "chkProxyNotUse");
            this.chkProxyNotUse.Checked = true;
            this.chkProxyNotUse.Name = "chkProxyNotUse";
            this.chkProxyNotUse.TabStop = true;
            this.chkProxyNotUse.UseVisualStyleBackColor = true;
            manager.ApplyResources(this.lConnectSetup, "lConnectSetup");
            this.lConnectSetup.Name = "lConnectSetup";
            this.bgwSearchUpdate.WorkerReportsProgress = true;
            this.bgwSearchUpdate.DoWork += new DoWorkEventHandler(this.bgwSearchUpdate_DoWork);
            this.bgwSearchUpdate.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwSearchUpdate_RunWorkerCompleted);
            this.panelNotHasUpdate.Controls.Add(this.lNotHasUpdateContent);
            this.panelNotHasUpdate.Controls.Add(this.lNotHasUpdateAlready);
            this.panelNotHasUpdate.Controls.Add(this.lNotHasUpdate);
            this.panelNotHasUpdate.Controls.Add(this.lHasNotUpdateTitle);
            manager.ApplyResources(this.panelNotHasUpdate, "panelNotHasUpdate");
            this.panelNotHasUpdate.Name = "panelNotHasUpdate";
            manager.ApplyResources(this.lNotHasUpdateContent, "lNotHasUpdateContent");
            this.lNotHasUpdateContent.Name = "lNotHasUpdateContent";
            manager.ApplyResources(this.lNotHasUpdateAlready, "lNotHasUpdateAlready");
            this.lNotHasUpdateAlready.Name = "lNotHasUpdateAlready";
            manager.ApplyResources(this.lNotHasUpdate, "lNotHasUpdate");
            this.lNotHasUpdate.Name = "lNotHasUpdate";
            manager.ApplyResources(this.lHasNotUpdateTitle, "lHasNotUpdateTitle");
            this.lHasNotUpdateTitle.Name = "lHasNotUpdateTitle";
            this.panelUpdating.Controls.Add(this.tabUpdating);
            this.panelUpdating.Controls.Add(this.progUpdating);
            this.panelUpdating.Controls.Add(this.lUpdatingTitle);
            manager.ApplyResources(this.panelUpdating, "panelUpdating");
            this.panelUpdating.Name = "panelUpdating";
            manager.ApplyResources(this.tabUpdating, "tabUpdating");
            this.tabUpdating.Controls.Add(this.pagUpdateContent);
            this.tabUpdating.Controls.Add(this.pagShowDetail);
            this.tabUpdating.Name = "tabUpdating";
            this.tabUpdating.SelectedIndex = 0;
            this.pagUpdateContent.BackColor = Color.FromArgb(240, 240, 240);
            this.pagUpdateContent.Controls.Add(this.txtUpdatingContent);
            manager.ApplyResources(this.pagUpdateContent, "pagUpdateContent");
            this.pagUpdateContent.Name = "pagUpdateContent";
            this.txtUpdatingContent.BackColor = SystemColors.Window;
            manager.ApplyResources(this.txtUpdatingContent, "txtUpdatingContent");
            this.txtUpdatingContent.Name = "txtUpdatingContent";
            this.txtUpdatingContent.ReadOnly = true;
            this.pagShowDetail.BackColor = Color.FromArgb(240, 240, 240);
            this.pagShowDetail.Controls.Add(this.txtProgDetail);
            manager.ApplyResources(this.pagShowDetail, "pagShowDetail");
            this.pagShowDetail.Name = "pagShowDetail";
            this.txtProgDetail.BackColor = SystemColors.Window;
            manager.ApplyResources(this.txtProgDetail, "txtProgDetail");
            this.txtProgDetail.Name = "txtProgDetail";
            this.txtProgDetail.ReadOnly = true;
            manager.ApplyResources(this.progUpdating, "progUpdating");
            this.progUpdating.Name = "progUpdating";
            this.progUpdating.Style = ProgressBarStyle.Continuous;
            manager.ApplyResources(this.lUpdatingTitle, "lUpdatingTitle");
            this.lUpdatingTitle.Name = "lUpdatingTitle";
            this.bgwUpdating.WorkerReportsProgress = true;
            this.bgwUpdating.WorkerSupportsCancellation = true;
            this.bgwUpdating.DoWork += new DoWorkEventHandler(this.bgwUpdating_DoWork);
            this.bgwUpdating.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwUpdating_RunWorkerCompleted);
            this.bgwUpdating.ProgressChanged += new ProgressChangedEventHandler(this.bgwUpdating_ProgressChanged);
            this.panelComplete.Controls.Add(this.lCompleteContent);
            this.panelComplete.Controls.Add(this.lCompleteFinished);
            this.panelComplete.Controls.Add(this.lCompleteTitle);
            manager.ApplyResources(this.panelComplete, "panelComplete");
            this.panelComplete.Name = "panelComplete";
            manager.ApplyResources(this.lCompleteContent, "lCompleteContent");
            this.lCompleteContent.Name = "lCompleteContent";
            manager.ApplyResources(this.lCompleteFinished, "lCompleteFinished");
            this.lCompleteFinished.Name = "lCompleteFinished";
            manager.ApplyResources(this.lCompleteTitle, "lCompleteTitle");
            this.lCompleteTitle.Name = "lCompleteTitle";
            base.AcceptButton = this.btnNext;
            manager.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            base.CancelButton = this.btnCancel;
            base.Controls.Add(this.panelProxy);
            base.Controls.Add(this.pictureBox1);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnNext);
            base.Controls.Add(this.panelComplete);
            base.Controls.Add(this.panelUpdating);
            base.Controls.Add(this.panelHasUpdate);
            base.Controls.Add(this.panelNotHasUpdate);
            base.Controls.Add(this.panelSearchFail);
            base.Controls.Add(this.panelSearch);
            base.Controls.Add(this.panelWelcome);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.Name = "UpdateForm";
            base.Shown += new EventHandler(this.UpdateForm_Shown);
            base.FormClosing += new FormClosingEventHandler(this.UpdateForm_FormClosing);
            ((ISupportInitialize) this.pictureBox1).EndInit();
            base.Icon = UpdateStudio.Properties.Resources.App;
            this.panelWelcome.ResumeLayout(false);
            this.panelWelcome.PerformLayout();
            this.panelSearch.ResumeLayout(false);
            this.panelSearch.PerformLayout();
            this.panelSearchFail.ResumeLayout(false);
            this.panelSearchFail.PerformLayout();
            this.panelHasUpdate.ResumeLayout(false);
            this.panelHasUpdate.PerformLayout();
            this.panelProxy.ResumeLayout(false);
            this.panelProxy.PerformLayout();
            this.panelNotHasUpdate.ResumeLayout(false);
            this.panelNotHasUpdate.PerformLayout();
            this.panelUpdating.ResumeLayout(false);
            this.panelUpdating.PerformLayout();
            this.tabUpdating.ResumeLayout(false);
            this.pagUpdateContent.ResumeLayout(false);
            this.pagUpdateContent.PerformLayout();
            this.pagShowDetail.ResumeLayout(false);
            this.pagShowDetail.PerformLayout();
            this.panelComplete.ResumeLayout(false);
            this.panelComplete.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Starts the program to run after updating: CommandLineArgs.Default[1], if it resolves to
        /// an existing file, otherwise afterExcuteFile. Nothing starts when neither exists.
        /// </summary>
        private static void StartApp(string afterExcuteFile)
        {
            string file = afterExcuteFile;
            try
            {
                // GetFullPath resolves a relative argument against the current directory; a
                // missing argument throws ArgumentOutOfRangeException, and the fallback file is
                // used.
                string path = CommandLineArgs.Default[1];
                path = System.IO.Path.GetFullPath(path);
                if (System.IO.File.Exists(path))
                {
                    file = path;
                }
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            // Param is passed as arguments only when it is non-empty.
            if (System.IO.File.Exists(file))
            {
                if (string.IsNullOrEmpty(Param))
                {
                    Process.Start(file);
                }
                else
                {
                    Process.Start(file, Param);
                }
            }
        }

        /// <summary>
        /// If a temp file is being worked on, the worker and the WebClient are cancelled and the
        /// client is disposed; after a 500 ms pause the file is deleted, so a partial download is
        /// not reused later.
        /// </summary>
        private void UpdateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The double negative reads: the name is non-empty and the file exists.
            if (!(string.IsNullOrEmpty(m_CurrentOperateFile) || !System.IO.File.Exists(m_CurrentOperateFile)))
            {
                this.bgwUpdating.CancelAsync();
                this.webClient.CancelAsync();
                this.webClient.Dispose();
                Thread.Sleep(500);
                System.IO.File.Delete(m_CurrentOperateFile);
            }
        }

        /// <summary>
        /// Loads the local list before anything else; a missing or unreadable file shows a message
        /// and closes the form, so later steps can rely on localSetting being set.
        /// </summary>
        private void UpdateForm_Shown(object sender, EventArgs e)
        {
            string fileName = System.IO.Path.Combine(Application.StartupPath, UpdateList.UpdateListFileName);
            if (System.IO.File.Exists(fileName))
            {
                try
                {
                    this.localSetting = new UpdateList(fileName);
                }
                catch
                {
                    MessageBox.Show(this, UpdateStudio.Properties.Resources.LoadConfigFileFailureMessage, UpdateStudio.Properties.Resources.LoadConfigFileFailure, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    base.Close();
                    return;
                }
            }
            else
            {
                MessageBox.Show(this, UpdateStudio.Properties.Resources.LoadConfigFileFailureMessage, UpdateStudio.Properties.Resources.LoadConfigFileFailure, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                base.Close();
                return;
            }
            this.Text = UpdateStudio.Properties.Resources.WelTitle;
            this.lWelTitleContent.Text = UpdateStudio.Properties.Resources.WelTitleContent;
            this.lWelNextTip.Text = UpdateStudio.Properties.Resources.WelNextTip;
            this.lWelAppDescription.Text = string.Format(Application.CurrentCulture, UpdateStudio.Properties.Resources.WelAppDescription, new object[] { this.localSetting.Description });
            this.lWelUseContent.Text = UpdateStudio.Properties.Resources.WelUseContent;
            this.btnCancel.Text = UpdateStudio.Properties.Resources.OperationCancel;
            this.btnNext.Text = UpdateStudio.Properties.Resources.OperationNext;
            // Proxy settings are offered only for http and https list URLs.
            if ((this.localSetting.Url.Scheme == Uri.UriSchemeHttp) || (this.localSetting.Url.Scheme == Uri.UriSchemeHttps))
            {
                this.btnSetupAdvance.Visible = true;
            }
            else
            {
                this.btnSetupAdvance.Visible = false;
            }
            // Local lists older than this tool's version are compared by LastUpdateTime.
            if (this.localSetting.SystemVersion < UpdateList.ToolVersion)
            {
                this.m_UseLastUpdateTimeCompare = true;
            }
            // Auto mode skips the welcome step by pressing Next at once.
            if (Auto)
            {
                this.btnNext_Click(this.btnNext, e);
            }
        }

        /// <summary>
        /// Sends one test request to the list URL through the current proxy and credentials, and
        /// returns true only if a response arrives. Every failure shows a message and returns
        /// false.
        /// </summary>
        private bool ValidProxy()
        {
            WebRequest request = WebRequest.Create(this.localSetting.Url);
            try
            {
                request.Proxy = this.Proxy;
            }
            catch (FormatException)
            {
                MessageBox.Show(this, UpdateStudio.Properties.Resources.FormatException, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (!string.IsNullOrEmpty(this.localSetting.Credentials.UserName))
            {
                request.Credentials = this.localSetting.Credentials;
            }
            try
            {
                // HEAD for http/https and PWD for ftp keep the test small; any other scheme keeps
                // the request's default method.
                if ((this.localSetting.Url.Scheme == Uri.UriSchemeHttp) || (this.localSetting.Url.Scheme == Uri.UriSchemeHttps))
                {
                    request.Method = "HEAD";
                }
                if (this.localSetting.Url.Scheme == Uri.UriSchemeFtp)
                {
                    request.Method = "PWD";
                }
                request.GetResponse().Close();
            }
            catch (WebException exception)
            {
                // TrustFailure means certificate validation failed, so it gets its own message;
                // every other WebException gets the general connection failure.
                if (exception.Status == WebExceptionStatus.TrustFailure)
                {
                    MessageBox.Show(this, UpdateStudio.Properties.Resources.TrustFailureMessage, UpdateStudio.Properties.Resources.AccessFailure, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                MessageBox.Show(this, UpdateStudio.Properties.Resources.ConnectFailureMessage, UpdateStudio.Properties.Resources.AccessFailure, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Static switch for unattended runs: Shown, the search result and the self-restart step
        /// each simulate the Next click when it is set.
        /// </summary>
        protected internal static bool Auto
        {
            get
            {
                return m_Auto;
            }
            set
            {
                m_Auto = value;
            }
        }

        /// <summary>
        /// Arguments passed on to the program that StartApp launches; the constructor fills it from
        /// the Param command-line value.
        /// </summary>
        protected internal static string Param
        {
            get
            {
                return m_Param;
            }
            set
            {
                m_Param = value;
            }
        }

        /// <summary>
        /// Static switch read in bgwUpdating_RunWorkerCompleted to add the UpdateOver step.
        /// </summary>
        protected internal static bool PauseAtDownloadOver
        {
            get
            {
                return m_PauseAtDownloadOver;
            }
            set
            {
                m_PauseAtDownloadOver = value;
            }
        }

        /// <summary>
        /// Builds the proxy from the radio buttons every time it is read. The system option wins,
        /// then the custom address, then the static m_Proxy; otherwise it returns null.
        /// </summary>
        protected IWebProxy Proxy
        {
            get
            {
                if (this.chkProxyUseIE.Checked)
                {
                    return WebRequest.GetSystemWebProxy();
                }
                if (this.chkProxyUseCustom.Checked)
                {
                    // int.Parse throws FormatException for an empty or non-numeric port, which
                    // both callers catch.
                    WebProxy proxy = new WebProxy(this.txtIp.Text, int.Parse(this.txtPort.Text, Application.CurrentCulture));
                    if (this.chkProxyUseUserName.Checked)
                    {
                        proxy.Credentials = new NetworkCredential(this.txtUserName.Text, this.txtPassword.Text);
                    }
                    return proxy;
                }
                // Reached when the no-proxy option (or no option) is checked; an m_Proxy set from
                // outside still applies then.
                if (m_Proxy != null)
                {
                    return m_Proxy;
                }
                return null;
            }
            set
            {
                m_Proxy = value;
            }
        }
    }
}
