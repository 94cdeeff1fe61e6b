namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 权证性质
    /// </summary>
    public enum WarrantsNature
    {
        /// <summary>
        /// 未设置
        /// </summary>
        None = 0,
    }
}
