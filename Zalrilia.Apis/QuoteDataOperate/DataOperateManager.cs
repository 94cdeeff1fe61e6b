namespace Zalrilia.Apis.QuoteDataOperate
{
    /// <summary>
    /// 数据工具: data distill of the HK or the domestic goods, condition selection, and the CBBC
    /// and derivative warrant queries. Each tool has one window.
    /// </summary>
    public static class DataOperateManager
    {
        private static QuoteDataDistillFrom hkDistill;
        private static QuoteDataDistillFrom domesticDistill;
        private static ConditionSelecedStockFrom conditSeleced;
        private static QueryCBBCFrom queryCBBC;
        private static QueryDerivativesStockFrom queryDerivatives;

        /// <summary>
        /// 港股数据提取
        /// </summary>
        public static QuoteDataDistillFrom OpenHKStockDataDistill()
        {
            if (hkDistill == null || hkDistill.IsDisposed)
                hkDistill = new QuoteDataDistillFrom(true);
            return hkDistill;
        }

        /// <summary>
        /// 内地数据提取
        /// </summary>
        public static QuoteDataDistillFrom OpenDomesticDataDistill()
        {
            if (domesticDistill == null || domesticDistill.IsDisposed)
                domesticDistill = new QuoteDataDistillFrom(false);
            return domesticDistill;
        }

        /// <summary>
        /// 港股条件选股
        /// </summary>
        public static ConditionSelecedStockFrom OpenConditSelecedStock()
        {
            if (conditSeleced == null || conditSeleced.IsDisposed)
                conditSeleced = new ConditionSelecedStockFrom();
            return conditSeleced;
        }

        /// <summary>
        /// 牛熊证搜索
        /// </summary>
        public static QueryCBBCFrom OpenQueryCBBC()
        {
            if (queryCBBC == null || queryCBBC.IsDisposed)
                queryCBBC = new QueryCBBCFrom();
            return queryCBBC;
        }

        /// <summary>
        /// 衍生权证搜索
        /// </summary>
        public static QueryDerivativesStockFrom OpenQueryDerivativesStock()
        {
            if (queryDerivatives == null || queryDerivatives.IsDisposed)
                queryDerivatives = new QueryDerivativesStockFrom();
            return queryDerivatives;
        }
    }
}
