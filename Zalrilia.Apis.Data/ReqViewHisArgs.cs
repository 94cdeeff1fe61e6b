/*
 * Collects the parameters of a history-data request as text fields plus one integer length. Each
 * is a plain get/set pair over a backing field, with no parsing or checks.
 */
namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 查看历史数据的请求参数
    /// </summary>
    public class ReqViewHisArgs
    {
        private string m_ExchangeCode;
        private string m_WareCode;
        /// <summary>
        /// Unlike Goods.Sort, this value is a string rather than a GoodsType, and nothing here
        /// converts between the two.
        /// </summary>
        private string m_WareSort;
        private string m_ReqType;
        /// <summary>
        /// The length is not checked, so zero or negative values are stored as given.
        /// </summary>
        private int m_DataLen;
        /// <summary>
        /// The start and end times are neither parsed nor compared. An end earlier than the start
        /// is kept as is, in whatever format the caller wrote.
        /// </summary>
        private string m_StartTime;
        private string m_EndTime;

        /// <summary>交易所</summary>
        public string ExchangeCode
        {
            get { return m_ExchangeCode; }
            set { m_ExchangeCode = value; }
        }

        /// <summary>商品代码</summary>
        public string WareCode
        {
            get { return m_WareCode; }
            set { m_WareCode = value; }
        }

        /// <summary>商品类型</summary>
        public string WareSort
        {
            get { return m_WareSort; }
            set { m_WareSort = value; }
        }

        /// <summary>请求类型</summary>
        public string ReqType
        {
            get { return m_ReqType; }
            set { m_ReqType = value; }
        }

        /// <summary>请求长度</summary>
        public int DataLen
        {
            get { return m_DataLen; }
            set { m_DataLen = value; }
        }

        /// <summary>开始时间</summary>
        public string StartTime
        {
            get { return m_StartTime; }
            set { m_StartTime = value; }
        }

        /// <summary>结束时间</summary>
        public string EndTime
        {
            get { return m_EndTime; }
            set { m_EndTime = value; }
        }
    }
}
