using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.Information
{
    /// <summary>
    /// 资讯网页窗口: a browser on an information site's page. The window keeps the addresses it
    /// has shown, so back and forward go through them whatever the browser engine records.
    /// </summary>
    public class WebSiteFrom : Form, IWebNavigate
    {
        private WebBrowser webBrowser1;
        private readonly List<Uri> history = new List<Uri>();
        private int current = -1;
        private readonly WebSiteType? m_SiteType;

        public event EventHandler Navigated;

        public event EventHandler<WebSiteKeyPress> WebSiteKeyPressArg;

        public WebSiteFrom()
        {
            InitializeComponent();
        }

        public WebSiteFrom(WebSiteType siteType)
            : this()
        {
            m_SiteType = siteType;
        }

        /// <summary>
        /// 站点类型; null for a page opened by its address alone.
        /// </summary>
        public WebSiteType? SiteType
        {
            get { return m_SiteType; }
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
            // A goods code clicked on the page: the link carries its code and exchange.
            if (m_SiteType.HasValue && WebSiteKeyPressArg != null && e.Url != null && !e.Url.Equals(this.Url))
            {
                string code = null;
                string exchange = null;
                foreach (string pair in e.Url.Query.TrimStart('?').Split('&'))
                {
                    string[] item = pair.Split('=');
                    if (item.Length == 2 && item[0].Equals("TradeCode", StringComparison.OrdinalIgnoreCase))
                        code = Uri.UnescapeDataString(item[1]);
                    else if (item.Length == 2 && item[0].Equals("exchange", StringComparison.OrdinalIgnoreCase))
                        exchange = Uri.UnescapeDataString(item[1]);
                }
                if (!string.IsNullOrEmpty(code) && !string.IsNullOrEmpty(exchange))
                {
                    GoodsBase goods = QuoteCategoryManager.FindGoods(exchange, code);
                    WebSiteKeyPressArg(this, new WebSiteKeyPress(m_SiteType.Value, goods ?? new Goods(exchange, code)));
                }
            }
        }

        private void webBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // A link followed inside the page joins the addresses shown.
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

        private void webBrowser1_DocumentTitleChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.webBrowser1.DocumentTitle))
            {
                this.Text = this.webBrowser1.DocumentTitle;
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
            this.webBrowser1.DocumentTitleChanged += new EventHandler(this.webBrowser1_DocumentTitleChanged);
            // 
            // WebSiteFrom
            // 
            this.ClientSize = new System.Drawing.Size(800, 560);
            this.Controls.Add(this.webBrowser1);
            this.Name = "WebSiteFrom";
            this.ShowIcon = false;
            this.Text = "资讯";
            this.ResumeLayout(false);
        }
    }
}
