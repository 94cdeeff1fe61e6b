using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Zalrilia.Apis.Information
{
    /// <summary>
    /// 网页窗口: a browser that keeps the addresses it has shown, so back, forward and refresh
    /// go through them whatever the browser engine records. The information windows derive
    /// from it.
    /// </summary>
    public class WebPageFrom : Form
    {
        protected WebBrowser webBrowser1;
        private readonly List<Uri> history = new List<Uri>();
        private int current = -1;

        public event EventHandler Navigated;

        public WebPageFrom()
        {
            this.webBrowser1 = new WebBrowser();
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.Navigating += new WebBrowserNavigatingEventHandler(this.webBrowser1_Navigating);
            this.webBrowser1.Navigated += new WebBrowserNavigatedEventHandler(this.webBrowser1_Navigated);
            this.Controls.Add(this.webBrowser1);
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

        /// <summary>
        /// 打开地址: the pages after the current one are dropped, as a browser does.
        /// </summary>
        public void Navigate(Uri url)
        {
            Add(url);
            this.webBrowser1.Navigate(url);
            OnNavigated();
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

        /// <summary>
        /// A link about to be followed inside the page.
        /// </summary>
        protected virtual void OnBrowserNavigating(WebBrowserNavigatingEventArgs e)
        {
        }

        private void Add(Uri url)
        {
            history.RemoveRange(current + 1, history.Count - current - 1);
            history.Add(url);
            current = history.Count - 1;
        }

        private void Show(Uri url)
        {
            this.webBrowser1.Navigate(url);
            OnNavigated();
        }

        private void OnNavigated()
        {
            if (Navigated != null)
            {
                Navigated(this, EventArgs.Empty);
            }
        }

        private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            OnBrowserNavigating(e);
        }

        private void webBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // A link followed inside the page joins the addresses shown.
            if (e.Url != null && !e.Url.Equals(this.Url) && e.Url.Scheme != "about")
            {
                Add(e.Url);
                OnNavigated();
            }
        }
    }
}
