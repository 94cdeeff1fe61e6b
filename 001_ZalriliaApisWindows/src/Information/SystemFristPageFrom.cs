using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;

namespace Zalrilia.Apis.Information
{
    /// <summary>
    /// 系统首页: the navigation page of the information site. A link whose query is a bare
    /// function key (page.aspx?f10) is not followed: it raises FunctionEnter.
    /// </summary>
    public class SystemFristPageFrom : Form, IWebNavigateFistPage
    {
        private WebBrowser webBrowser1;
        private readonly List<Uri> history = new List<Uri>();
        private int current = -1;

        public event EventHandler Navigated;

        public event EventHandler<FunctionExcuteArgs> FunctionEnter;

        public SystemFristPageFrom()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 当前地址
        /// </summary>
        public Uri Url
        {
            get { return current < 0 ? null : history[current]; }
        }

        public bool CanGoBack
        {
            get { return current > 0; }
        }

        public bool CanGoForward
        {
            get { return current < history.Count - 1; }
        }

        public void Navigate(Uri url)
        {
            history.RemoveRange(current + 1, history.Count - current - 1);
            history.Add(url);
            current = history.Count - 1;
            Show(url);
        }

        public void GoBack()
        {
            if (CanGoBack)
            {
                current--;
                Show(history[current]);
            }
        }

        public void GoForward()
        {
            if (CanGoForward)
            {
                current++;
                Show(history[current]);
            }
        }

        public void RefreshNavigate()
        {
            if (current >= 0)
            {
                Show(history[current]);
            }
        }

        private void Show(Uri url)
        {
            this.webBrowser1.Navigate(url);
            if (Navigated != null)
            {
                Navigated(this, EventArgs.Empty);
            }
        }

        private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            string query = e.Url == null ? string.Empty : e.Url.Query;
            if (query.Length > 1 && query.IndexOf('=') < 0)
            {
                e.Cancel = true;
                if (FunctionEnter != null)
                {
                    FunctionEnter(this, new FunctionExcuteArgs(e.Url.ToString()));
                }
            }
        }

        private void webBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            if (e.Url != null && !e.Url.Equals(this.Url) && e.Url.Scheme != "about")
            {
                history.RemoveRange(current + 1, history.Count - current - 1);
                history.Add(e.Url);
                current = history.Count - 1;
                if (Navigated != null)
                {
                    Navigated(this, EventArgs.Empty);
                }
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
            this.webBrowser1.Navigating += new WebBrowserNavigatingEventHandler(this.webBrowser1_Navigating);
            this.webBrowser1.Navigated += new WebBrowserNavigatedEventHandler(this.webBrowser1_Navigated);
            // 
            // SystemFristPageFrom
            // 
            this.ClientSize = new System.Drawing.Size(800, 560);
            this.Controls.Add(this.webBrowser1);
            this.Name = "SystemFristPageFrom";
            this.ShowIcon = false;
            this.Text = "首页";
            this.ResumeLayout(false);
        }
    }
}
