namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 权证价内价外
    /// </summary>
    public enum WarrantPriceArrow
    {
        None = 0,
        /// <summary>
        /// 价内
        /// </summary>
        Inside,
        /// <summary>
        /// 价外
        /// </summary>
        Outside,
    }
}
