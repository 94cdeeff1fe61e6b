namespace Zalrilia.Apis.QuoteDataOperate
{
    /// <summary>
    /// 衍生权证搜索: the HK derivative warrants of the goods table whose code or name holds the text searched for.
    /// </summary>
    public class QueryDerivativesStockFrom : QueryCBBCFrom
    {
        public QueryDerivativesStockFrom()
            : base("Exchange='81' And (Sort='7')", "衍生权证搜索")
        {
        }
    }
}
