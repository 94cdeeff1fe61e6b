namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 关联方式
    /// </summary>
    public enum RelevanceExpressType
    {
        /// <summary>
        /// 表达式: Expression is a goods filter.
        /// </summary>
        Express = 0,
        /// <summary>
        /// 指数成份: the components of the goods.
        /// </summary>
        IndexCode = 1,
        /// <summary>
        /// 自定义板块: Expression is a plate code.
        /// </summary>
        UserPlate = 2
    }
}
