using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.Users;

namespace Zalrilia.Apis.Windows
{
    /// <summary>
    /// 系统信息: 操作系统, 运行环境, 计算机, 屏幕, 内存, 程序与用户配置目录
    /// </summary>
    public class SystemInfoForm : Form
    {
        private ListView lvInfo;
        private Button btnOK;

        public SystemInfoForm()
        {
            this.lvInfo = new ListView();
            this.btnOK = new Button();
            this.SuspendLayout();
            // The list is anchored on all four sides, so it grows with the form while the button
            // keeps to the bottom-right corner.
            this.lvInfo.SetBounds(12, 12, 436, 220);
            this.lvInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvInfo.View = View.Details;
            this.lvInfo.FullRowSelect = true;
            this.lvInfo.Columns.Add("项目", 120);
            this.lvInfo.Columns.Add("值", 300);
            this.btnOK.SetBounds(373, 240, 75, 23);
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Text = "确定";
            this.btnOK.DialogResult = DialogResult.OK;
            // The same button is both Accept and Cancel, so Enter and Esc both close the dialog
            // with DialogResult.OK.
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new Size(460, 275);
            this.Controls.Add(this.lvInfo);
            this.Controls.Add(this.btnOK);
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "SystemInfoForm";
            this.Text = "系统信息";
            this.Load += new EventHandler(this.SystemInfoForm_Load);
            this.ResumeLayout(false);
        }

        private void SystemInfoForm_Load(object sender, EventArgs e)
        {
            // Only the primary screen is reported; other monitors are left out.
            Rectangle screen = Screen.PrimaryScreen.Bounds;
            AddInfo("操作系统", Environment.OSVersion.ToString());
            AddInfo("运行环境", Environment.Version.ToString());
            AddInfo("计算机名", Environment.MachineName);
            AddInfo("处理器个数", Environment.ProcessorCount.ToString());
            AddInfo("屏幕分辨率", screen.Width + " x " + screen.Height);
            // Bytes are divided twice with integer division, which truncates: 157,286,400 gives
            // 150 MB, and anything under 1 MB gives 0.
            AddInfo("程序内存", (Process.GetCurrentProcess().WorkingSet64 / 1024 / 1024) + " MB");
            AddInfo("程序目录", Application.StartupPath);
            AddInfo("用户配置目录", UserManager.UserConfigDirectory);
        }

        private void AddInfo(string name, string value)
        {
            this.lvInfo.Items.Add(new ListViewItem(new string[] { name, value }));
        }
    }
}
