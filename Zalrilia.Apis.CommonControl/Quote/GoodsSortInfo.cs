namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// 排序请求信息. ExchangeCode、GoodsSort和NeedDataColumn可以是逗号分隔的列表.
    /// </summary>
    public class GoodsSortInfo
    {
        private string m_ExchangeCode;
        private string m_GoodsSort;
        private string m_GoodsCode;
        private string m_NeedDataColumn;

        /// <summary>交易所</summary>
        public string ExchangeCode
        {
            get { return m_ExchangeCode; }
            set { m_ExchangeCode = value; }
        }

        /// <summary>品种</summary>
        public string GoodsSort
        {
            get { return m_GoodsSort; }
            set { m_GoodsSort = value; }
        }

        /// <summary>商品代码</summary>
        public string GoodsCode
        {
            get { return m_GoodsCode; }
            set { m_GoodsCode = value; }
        }

        /// <summary>需要的数据列</summary>
        public string NeedDataColumn
        {
            get { return m_NeedDataColumn; }
            set { m_NeedDataColumn = value; }
        }
    }
}
