namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 财务报告状态
    /// </summary>
    public enum FinancialState
    {
        /// <summary>
        /// 未设置
        /// </summary>
        None = 0,
    }
}
