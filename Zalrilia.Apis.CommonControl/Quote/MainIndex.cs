namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// 主图指标
    /// </summary>
    public enum MainIndex
    {
        None = 0,
        MAL = 1,
        Boll = 2
    }
}
