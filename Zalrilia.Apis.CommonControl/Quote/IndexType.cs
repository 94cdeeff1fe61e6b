namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// 指标图形样式, posted with FUN_CHANGE_STYLE_CYCLE.
    /// </summary>
    public enum IndexType
    {
        KLine = 0,
        Line = 1
    }
}
