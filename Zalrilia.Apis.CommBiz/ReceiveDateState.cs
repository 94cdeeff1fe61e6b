namespace Zalrilia.Apis.CommBiz
{
    /// <summary>
    /// 枚举数据返回的状态
    /// </summary>
    public enum ReceiveDateState
    {
        /// <summary>
        /// 有数据
        /// </summary>
        ExistData = 0,

        /// <summary>
        /// 没有数据
        /// </summary>
        NotExistData = 1
    }
}
