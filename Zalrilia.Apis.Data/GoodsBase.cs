using System;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 商品基类：交易所内码与商品编码确定一个商品，Id 为"交易所 编码"（如 "12 AG"），两个商品按 Id 相等。
    /// </summary>
    public class GoodsBase
    {
        private string m_ExchangeCode;
        private string m_GoodsCode;

        /// <summary>
        /// 创建并初始化 <see cref="GoodsBase"/> 类的新实例
        /// </summary>
        /// <param name="exchangeCode">交易所内码</param>
        /// <param name="goodsCode">商品编码</param>
        public GoodsBase(string exchangeCode, string goodsCode)
        {
            m_ExchangeCode = exchangeCode;
            m_GoodsCode = goodsCode;
        }

        /// <summary>
        /// 交易所内码
        /// </summary>
        public string ExchangeCode
        {
            get { return m_ExchangeCode; }
        }

        /// <summary>
        /// 商品编码
        /// </summary>
        public string GoodsCode
        {
            get { return m_GoodsCode; }
        }

        /// <summary>
        /// 商品标识：交易所内码 + " " + 商品编码
        /// </summary>
        public string Id
        {
            get { return m_ExchangeCode + " " + m_GoodsCode; }
        }

        public override bool Equals(object obj)
        {
            GoodsBase goods = obj as GoodsBase;
            return goods != null && goods.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public override string ToString()
        {
            return Id;
        }
    }
}
