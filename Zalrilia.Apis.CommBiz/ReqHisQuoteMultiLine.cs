/*
 * Holds the inputs of a ranged history-quote request as seven strings: exchange id, sort
 * direction, goods code, type, data length, start time and end time. Nothing is parsed or
 * validated, and each property reads null until it is set.
 */
using System;

namespace Zalrilia.Apis.CommBiz
{
    public class ReqHisQuoteMultiLine
    {
        #region"变量声明"
        private string m_exchangeId;//交易所id
        private string m_sort; //排序方向
        private string m_goodsCode; //商品编号
        private string m_Type;//类型
        /// <summary>
        /// Length and times are stored as text. RequestItemsType.RequestHisQuoteMultiLine declares
        /// DataLen, StartTime and EndTime as int items and has no Sort item.
        /// </summary>
        private string m_dataLen;//长度
        private string m_startTime;//开始时间
        private string m_endTime;//结束时间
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

        public string Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        public string DataLen
        {
            get { return m_dataLen; }
            set { m_dataLen = value; }
        }

        public string StartTime
        {
            get { return m_startTime; }
            set { m_startTime = value; }
        }

        public string EndTime
        {
            get { return m_endTime; }
            set { m_endTime = value; }
        }

        #endregion
    }
}
