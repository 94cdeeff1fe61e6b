namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 启动后打开的首页
    /// </summary>
    public enum NominalFirstPage
    {
        /// <summary>
        /// 不打开首页
        /// </summary>
        None,
        /// <summary>
        /// 会员网站
        /// </summary>
        WebSite,
        /// <summary>
        /// 导航页
        /// </summary>
        NagetiveList,
        /// <summary>
        /// 行情列表
        /// </summary>
        QuoteList,
    }
}
