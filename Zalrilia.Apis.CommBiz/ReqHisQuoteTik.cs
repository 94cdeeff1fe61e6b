/*
 * Holds the inputs of a whole-day tick request as four strings: exchange id, sort direction, goods
 * code and type. RequestItemsType.RequestHisQuoteTick names ExchangeId, GoodsCode and Type but has
 * no Sort item.
 */
using System;

namespace Zalrilia.Apis.CommBiz
{
    public class ReqHisQuoteTik
    {
        #region"变量声明"
        private string m_exchangeId;//交易所id
        private string m_sort; //排序方向
        private string m_goodsCode; //商品编号
        private string m_type;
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
            get { return m_type; }
            set { m_type = value; }
        }


        #endregion

    }
}
