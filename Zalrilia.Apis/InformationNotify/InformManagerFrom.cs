using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zalrilia.Apis.InformationNotify
{
    /// <summary>
    /// 资讯门户: a small window at the bottom right of the screen showing the user's news portal.
    /// It shows the local default page until SetUrl gives the portal's address; an address that
    /// is not a valid absolute one shows the local error page. Closing it raises ClosedNotify.
    /// </summary>
    public class InformManagerFrom : Form
    {
        private WebBrowser webBrowser1;

        public event EventHandler ClosedNotify;

        public InformManagerFrom(string defaultPagePath)
        {
            InitializeComponent();
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            this.Location = new Point(area.Right - this.Width, area.Bottom - this.Height);
            Open(defaultPagePath);
        }

        /// <summary>
        /// 打开门户地址, or the error page when the address is not valid
        /// </summary>
        public void SetUrl(string url, string errorPagePath)
        {
            Uri uri;
            if (Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                this.webBrowser1.Navigate(uri);
            }
            else
            {
                Open(errorPagePath);
            }
        }

        private void Open(string path)
        {
            Uri uri;
            if (Uri.TryCreate(path, UriKind.Absolute, out uri))
            {
                this.webBrowser1.Navigate(uri);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (ClosedNotify != null)
            {
                ClosedNotify(this, EventArgs.Empty);
            }
        }

        private void InitializeComponent()
        {
            this.webBrowser1 = new WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            // 
            // InformManagerFrom
            // 
            this.ClientSize = new Size(320, 420);
            this.Controls.Add(this.webBrowser1);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "InformManagerFrom";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "资讯门户";
            this.ResumeLayout(false);
        }
    }
}
