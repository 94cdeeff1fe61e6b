using System;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 商品：商品表中一行的基本信息
    /// </summary>
    public class Goods : GoodsBase
    {
        /// <summary>
        /// 创建并初始化 <see cref="Goods"/> 类的新实例
        /// </summary>
        /// <param name="exchangeCode">交易所内码</param>
        /// <param name="goodsCode">商品编码</param>
        public Goods(string exchangeCode, string goodsCode)
            : base(exchangeCode, goodsCode)
        {
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 公司编码
        /// </summary>
        public string CompanyCode { get; set; }

        /// <summary>
        /// 品种
        /// </summary>
        public GoodsType Sort { get; set; }

        /// <summary>
        /// 子品种
        /// </summary>
        public string Sort2 { get; set; }

        /// <summary>
        /// 板块编码
        /// </summary>
        public string SectorCode { get; set; }

        /// <summary>
        /// 小数位数
        /// </summary>
        public int DecimalPlaces { get; set; }

        /// <summary>
        /// 最小变动价位
        /// </summary>
        public decimal MinimumFluctuation { get; set; }

        /// <summary>
        /// 每手数量
        /// </summary>
        public int LotSize { get; set; }

        /// <summary>
        /// 报价单位
        /// </summary>
        public string PriceUnit { get; set; }

        /// <summary>
        /// 报价币种
        /// </summary>
        public string PriceCurrency { get; set; }

        /// <summary>
        /// 关联商品编码
        /// </summary>
        public string RelevanceCode { get; set; }

        /// <summary>
        /// 上市日期
        /// </summary>
        public DateTime ListingDate { get; set; }

        /// <summary>
        /// 上市状态
        /// </summary>
        public string ListingStatus { get; set; }
    }
}
