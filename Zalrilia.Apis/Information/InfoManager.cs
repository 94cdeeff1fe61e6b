using System;
using System.Collections.Generic;
using Zalrilia.Apis.CommonControl;

namespace Zalrilia.Apis.Information
{
    /// <summary>
    /// 资讯管理: opens the information pages. A page of a site type is the site's root (the news
    /// root for the colligate news, the information root for the others) plus the page's relative
    /// address, which lies under the root's path with or without a leading "/"; each site type
    /// has one window, which the next page of that type reuses.
    /// </summary>
    public static class InfoManager
    {
        private static readonly Dictionary<WebSiteType, WebSiteFrom> sites = new Dictionary<WebSiteType, WebSiteFrom>();
        private static SystemFristPageFrom firstPage;

        /// <summary>
        /// 打开网站
        /// </summary>
        public static WebSiteFrom OpenWebSite(Uri url)
        {
            if (url == null)
            {
                return null;
            }
            WebSiteFrom form = new WebSiteFrom();
            form.Navigate(url);
            return form;
        }

        /// <summary>
        /// 打开资讯站点的页面; null when the site's root is not known.
        /// </summary>
        public static WebSiteFrom OpenSubSite(WebSiteType siteType, string page)
        {
            Uri root = siteType == WebSiteType.Active ? ApplicationParamater.NewsAddressRoot : ApplicationParamater.InformationRoot;
            if (root == null)
            {
                return null;
            }
            WebSiteFrom form;
            if (!sites.TryGetValue(siteType, out form) || form.IsDisposed)
            {
                form = new WebSiteFrom(siteType);
                sites[siteType] = form;
            }
            form.Navigate(Page(root, page));
            return form;
        }

        /// <summary>
        /// 打开资讯站点的页面, in a window of its own
        /// </summary>
        public static WebSiteFrom OpenSubSite(string page)
        {
            if (ApplicationParamater.InformationRoot == null)
            {
                return null;
            }
            return OpenWebSite(Page(ApplicationParamater.InformationRoot, page));
        }

        /// <summary>
        /// 经济指标
        /// </summary>
        public static WebSiteFrom OpenEconomyIndex(WebSiteType siteType)
        {
            return OpenSubSite(siteType, "/ForClient/Economy/IndexCompare.aspx?IndexType=" + siteType.ToString());
        }

        /// <summary>
        /// 今日必读
        /// </summary>
        public static WebSiteFrom OpenTodayRead()
        {
            return OpenSubSite("/ForClient/MoreListNews.aspx?TradeCode=今日必读&exchange=");
        }

        /// <summary>
        /// 帮助
        /// </summary>
        public static WebSiteFrom OpenHelp()
        {
            return OpenSubSite("/ForClient/Help/Default.aspx");
        }

        /// <summary>
        /// 操作手册
        /// </summary>
        public static WebSiteFrom OpenOperateHelp()
        {
            return OpenSubSite("/ForClient/Help/Operate.aspx");
        }

        /// <summary>
        /// 系统首页, one window for the program
        /// </summary>
        public static SystemFristPageFrom OpenNagetive()
        {
            if (ApplicationParamater.InformationRoot == null)
            {
                return null;
            }
            if (firstPage == null || firstPage.IsDisposed)
            {
                firstPage = new SystemFristPageFrom();
                firstPage.Navigate(Page(ApplicationParamater.InformationRoot, "/ForClient/Default.aspx"));
            }
            return firstPage;
        }

        /// <summary>
        /// 站点页面: the page under the root's path
        /// </summary>
        private static Uri Page(Uri root, string page)
        {
            return new Uri(root, page.TrimStart('/'));
        }
    }
}
