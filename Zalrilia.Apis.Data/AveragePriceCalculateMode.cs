namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 均价线计算方式（品种组配置 AverageLine 的数值，缺省为 2）
    /// </summary>
    public enum AveragePriceCalculateMode
    {
        None = 0,
    }
}
