/*
 * In-page links that name a goods are turned into WebSiteKeyPressArg events, and the page's title
 * becomes the window's text. These links are still followed, because e.Cancel is never set.
 */
using System;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.Information
{
    /// <summary>
    /// 资讯网页窗口: a browser on an information site's page.
    /// </summary>
    public class WebSiteFrom : WebPageFrom, IWebNavigate
    {
        /// <summary>
        /// Null for the parameterless constructor that OpenWebSite uses; only a window given a site
        /// type raises WebSiteKeyPressArg.
        /// </summary>
        private readonly WebSiteType? m_SiteType;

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
        /// Runs only for a typed window with a subscriber, and only for an address other than the
        /// current one.
        /// </summary>
        protected override void OnBrowserNavigating(WebBrowserNavigatingEventArgs e)
        {
            // A goods code clicked on the page: the link carries its code and exchange.
            if (m_SiteType.HasValue && WebSiteKeyPressArg != null && e.Url != null && !e.Url.Equals(this.Url))
            {
                string code = null;
                string exchange = null;
                // For example, "?TradeCode=A1&exchange=X" gives code A1 and exchange X. A pair
                // without exactly one '=' is skipped, and a repeated key keeps its last value.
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
                    // An unknown goods is replaced by a new Goods built from the two strings, so
                    // the event never carries a null goods.
                    GoodsBase goods = QuoteCategoryManager.FindGoods(exchange, code);
                    WebSiteKeyPressArg(this, new WebSiteKeyPress(m_SiteType.Value, goods ?? new Goods(exchange, code)));
                }
            }
        }

        private void webBrowser1_DocumentTitleChanged(object sender, EventArgs e)
        {
            // An empty title keeps the previous text, which starts as 资讯.
            if (!string.IsNullOrEmpty(this.webBrowser1.DocumentTitle))
            {
                this.Text = this.webBrowser1.DocumentTitle;
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.DocumentTitleChanged += new EventHandler(this.webBrowser1_DocumentTitleChanged);
            // 
            // WebSiteFrom
            // 
            this.ClientSize = new System.Drawing.Size(800, 560);
            this.Name = "WebSiteFrom";
            this.ShowIcon = false;
            this.Text = "资讯";
            this.ResumeLayout(false);
        }
    }
}
