namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// 报价列表字体样式(标准字体, 大字体, 特大字体); Regular is another name of Normal.
    /// </summary>
    public enum QuoteGridFontStyle
    {
        Normal = 0,
        Regular = Normal,
        Large = 1,
        ExtraLarge = 2
    }
}
