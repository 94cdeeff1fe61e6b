namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 权证类型
    /// </summary>
    public enum WarrantsType
    {
        /// <summary>
        /// 未设置
        /// </summary>
        None = 0,
    }
}
