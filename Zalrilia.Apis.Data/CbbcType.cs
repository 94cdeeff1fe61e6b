namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 牛熊证类型
    /// </summary>
    public enum CbbcType
    {
        /// <summary>
        /// 未设置
        /// </summary>
        None = 0,
    }
}
