/*
 * Lists the processes that hold files awaiting update. Once shown, a one-second timer drops
 * processes that have exited and closes the dialog when none remain. The force-close button kills
 * every listed process, warns if any are still found running, and closes anyway. Processes must be
 * set before the dialog is shown, and that collection is edited in place as processes disappear.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace UpdateStudio
{
    public class ShowProcessDialog : Form
    {
        private Button btnForceClose;
        private IContainer components;
        private Label lFileOccupation;
        private ListBox lstProcesses;
        /// <summary>
        /// Gate for FormClosing: until the list empties or the button runs, every close request,
        /// the title-bar close box included, is cancelled.
        /// </summary>
        private bool m_closabled;
        private Collection<Process> m_Processes;
        private Timer tmrCheckProcesses;

        public ShowProcessDialog()
        {
            InitializeComponent();
            Text = Properties.Resources.ProcessTipTitle;
            lFileOccupation.Text = Properties.Resources.FileOccupation;
            btnForceClose.Text = Properties.Resources.OperationForceClose;
        }

        public Collection<Process> Processes
        {
            get { return m_Processes; }
            set
            {
                // Collection does not override Equals, so this compares references, and assigning
                // the same collection again does not refresh the list box.
                if (!Equals(m_Processes, value))
                {
                    m_Processes = value;
                    InitContent();
                }
            }
        }

        private void btnForceClose_Click(object sender, EventArgs e)
        {
            foreach (Process process in m_Processes)
            {
                try
                {
                    process.Kill();
                }
                catch
                {
                }
            }
            // Refreshing against the running processes drops those that have gone; any left were
            // still found running, since Kill failures are swallowed above.
            UpdateProcessList();
            if (m_Processes.Count != 0)
            {
                MessageBox.Show(this, Properties.Resources.ProcessCloseFailMessage,
                    Properties.Resources.ProcessTipTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            m_closabled = true;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitContent()
        {
            lstProcesses.Items.Clear();
            foreach (Process process in m_Processes)
            {
                lstProcesses.Items.Add(process.MainWindowTitle + "(" + process.ProcessName + ")");
            }
        }

        /// <summary>
        /// Designer layout; the title, label and button texts set here are replaced from resources
        /// in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnForceClose = new System.Windows.Forms.Button();
            this.lstProcesses = new System.Windows.Forms.ListBox();
            this.lFileOccupation = new System.Windows.Forms.Label();
            this.tmrCheckProcesses = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // btnForceClose
            // 
            this.btnForceClose.BackColor = System.Drawing.Color.FromArgb(215, 219, 251);
            this.btnForceClose.Location = new System.Drawing.Point(151, 105);
            this.btnForceClose.Name = "btnForceClose";
            this.btnForceClose.Size = new System.Drawing.Size(70, 20);
            this.btnForceClose.TabIndex = 0;
            this.btnForceClose.Text = "强制关闭(&C)";
            this.btnForceClose.UseVisualStyleBackColor = false;
            this.btnForceClose.Click += new System.EventHandler(this.btnForceClose_Click);
            // 
            // lstProcesses
            // 
            this.lstProcesses.FormattingEnabled = true;
            this.lstProcesses.ItemHeight = 12;
            this.lstProcesses.Location = new System.Drawing.Point(14, 47);
            this.lstProcesses.Name = "lstProcesses";
            this.lstProcesses.Size = new System.Drawing.Size(338, 52);
            this.lstProcesses.TabIndex = 1;
            // 
            // lFileOccupation
            // 
            this.lFileOccupation.Location = new System.Drawing.Point(12, 9);
            this.lFileOccupation.Name = "lFileOccupation";
            this.lFileOccupation.Size = new System.Drawing.Size(340, 35);
            this.lFileOccupation.TabIndex = 2;
            this.lFileOccupation.Text = "待更新的部分文件正在被使用，以下为占用文件的进程。如果使用强制关闭，请您先做好保存工作。";
            // 
            // tmrCheckProcesses
            // 
            this.tmrCheckProcesses.Interval = 1000;
            this.tmrCheckProcesses.Tick += new System.EventHandler(this.tmrCheckProcesses_Tick);
            // 
            // ShowProcessDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(364, 137);
            this.Controls.Add(this.lFileOccupation);
            this.Controls.Add(this.lstProcesses);
            this.Controls.Add(this.btnForceClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShowProcessDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "进程提示";
            this.Shown += new System.EventHandler(this.ShowProcessDialog_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ShowProcessDialog_FormClosing);
            this.ResumeLayout(false);
        }

        private void ShowProcessDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!m_closabled)
            {
                e.Cancel = true;
            }
        }

        private void ShowProcessDialog_Shown(object sender, EventArgs e)
        {
            tmrCheckProcesses.Start();
        }

        private void tmrCheckProcesses_Tick(object sender, EventArgs e)
        {
            UpdateProcessList();
            if (m_Processes.Count == 0)
            {
                m_closabled = true;
                Close();
            }
        }

        private void UpdateProcessList()
        {
            Process[] running = Process.GetProcesses();
            int index = 0;
            // Matches by process Id against a fresh snapshot. The index advances only when an
            // entry is kept, because RemoveAt shifts later entries down.
            while (index < m_Processes.Count)
            {
                bool found = false;
                foreach (Process process in running)
                {
                    if (process.Id == m_Processes[index].Id)
                    {
                        found = true;
                    }
                }
                if (!found)
                {
                    m_Processes.RemoveAt(index);
                }
                else
                {
                    index++;
                }
            }
            InitContent();
        }
    }
}
