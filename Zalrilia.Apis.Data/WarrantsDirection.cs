namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 权证方向
    /// </summary>
    public enum WarrantsDirection
    {
        /// <summary>
        /// 未设置
        /// </summary>
        None = 0,
        /// <summary>
        /// 牛证
        /// </summary>
        Bull,
        /// <summary>
        /// 认购
        /// </summary>
        Call,
        /// <summary>
        /// 熊证
        /// </summary>
        Bear,
        /// <summary>
        /// 认沽
        /// </summary>
        Put,
    }
}
