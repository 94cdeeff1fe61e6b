namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// 报价列表字体样式; Regular is another name of Normal.
    /// </summary>
    public enum QuoteGridFontStyle
    {
        Normal = 0,
        Regular = Normal
    }
}
