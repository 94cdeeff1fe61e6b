namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// 报价画面打开方式; NewForm is another name of NewWindows.
    /// </summary>
    public enum QuoteViewOpenMode
    {
        ModifyCurrent = 0,
        NewWindows = 1,
        NewForm = NewWindows
    }
}
