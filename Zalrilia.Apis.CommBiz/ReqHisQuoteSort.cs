/*
 * Holds the inputs of a sorted history-quote request as strings: exchange id, sort direction,
 * goods code, sort type and up to ten column values. Every property is a plain read-write wrapper
 * with no parsing, so any column that is not set reads null and nothing checks that the sort type
 * agrees with how many columns are filled.
 */
namespace Zalrilia.Apis.CommBiz
{
    public class ReqHisQuoteSort
    {
        #region"变量声明"
        private string m_exchangeId;//交易所id
        private string m_sort; //排序方向
        private string m_goodsCode; //商品编号
        private string m_sorttype; //排序类型  当SORTTYPE=0是根据单列字段排序,当SORTTYPE=1是根据多列字段排序
        /// <summary>
        /// Column1 to Column3 match by name the three int columns of
        /// RequestItemsType.RequestHisQuoteSortGoodsCode and RequestHisQuoteSortGoodsGroup. Column4
        /// to Column10 appear in RequestHisQuoteSortGoodsGroupMultiCol, the one layout that lists
        /// all ten columns.
        /// </summary>
        private string m_column1;
        private string m_column2;
        private string m_column3;
        private string m_column4;
        private string m_column5;
        private string m_column6;
        private string m_column7;
        private string m_column8;
        private string m_column9;
        private string m_column10;
        #endregion

        #region"定义属性"
        public string ExchangeId
        {
            get { return m_exchangeId; }
            set { m_exchangeId = value; }
        }

        public string Sort
        {
            get { return m_sort; }
            set { m_sort = value; }
        }

        public string GoodsCode
        {
            get { return m_goodsCode; }
            set { m_goodsCode = value; }
        }

        public string SortType
        {
            get { return m_sorttype; }
            set { m_sorttype = value; }
        }

        /// <summary>
        /// The columns are held as text although the layouts declare them as int items;
        /// BuildRecordSet passes the string on unchanged under that item type.
        /// </summary>
        public string Column1
        {
            get { return m_column1; }
            set { m_column1 = value; }
        }

        public string Column2
        {
            get { return m_column2; }
            set { m_column2 = value; }
        }

        public string Column3
        {
            get { return m_column3; }
            set { m_column3 = value; }
        }

        public string Column4
        {
            get { return m_column4; }
            set { m_column4 = value; }
        }

        public string Column5
        {
            get { return m_column5; }
            set { m_column5 = value; }
        }

        public string Column6
        {
            get { return m_column6; }
            set { m_column6 = value; }
        }

        public string Column7
        {
            get { return m_column7; }
            set { m_column7 = value; }
        }

        public string Column8
        {
            get { return m_column8; }
            set { m_column8 = value; }
        }

        public string Column9
        {
            get { return m_column9; }
            set { m_column9 = value; }
        }

        public string Column10
        {
            get { return m_column10; }
            set { m_column10 = value; }
        }
        #endregion
    }
}
