namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// 打开报价图的方式，保存在 Options.xml 的 QuoteView@OpenMode（缺省 0）。
    /// </summary>
    public enum QuoteViewOpenMode
    {
        /// <summary>
        /// 在已打开的报价图中换品种
        /// </summary>
        ModifyCurrent = 0,

        /// <summary>
        /// 每次打开新的报价图窗口
        /// </summary>
        NewWindows = 1,
        NewForm = NewWindows,
    }
}
