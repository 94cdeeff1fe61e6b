using System;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 应用程序参数
    /// </summary>
    public static class ApplicationParamater
    {
        /// <summary>
        /// 会员信息
        /// </summary>
        public static NominalInfo NominalInfo { get; set; }

        /// <summary>
        /// 个人资讯门户的根地址, as the settings give it: empty for none; an address that is not
        /// absolute shows the portal's error page.
        /// </summary>
        public static string MyInfromationRoot { get; set; }

        /// <summary>
        /// 资讯站点根地址; null when not configured.
        /// </summary>
        public static Uri InformationRoot { get; set; }

        /// <summary>
        /// 新闻站点根地址; null when not configured.
        /// </summary>
        public static Uri NewsAddressRoot { get; set; }

        /// <summary>
        /// 服务器日期的起点, 交易日等以距此的秒数传送
        /// </summary>
        public static DateTime BasicDateTime
        {
            get { return new DateTime(1970, 1, 1); }
        }

        /// <summary>
        /// 服务器当前时间
        /// </summary>
        public static DateTime ServerTimeNow
        {
            get { return DateTime.Now; }
        }
    }
}
