using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.PlusView
{
    /// <summary>
    /// 一对同一公司的股票: A股与其H股(或B股). 溢价率 = A股价 / (H股价 x 汇率) - 1, 汇率把H股的报价
    /// 币种换成人民币.
    /// </summary>
    public class AHGoods
    {
        public AHGoods(QuoteGoods aGoods, QuoteGoods hGoods, decimal rate)
        {
            this.AGoods = aGoods;
            this.HGoods = hGoods;
            this.Rate = rate;
        }

        /// <summary>
        /// A股
        /// </summary>
        public QuoteGoods AGoods { get; private set; }

        /// <summary>
        /// H股(AB股时为B股)
        /// </summary>
        public QuoteGoods HGoods { get; private set; }

        /// <summary>
        /// H股报价币种对人民币的汇率; 0 为未知
        /// </summary>
        public decimal Rate { get; set; }

        /// <summary>
        /// H股折合人民币的价格; 没有价格或汇率时为 0
        /// </summary>
        public decimal HPriceInRmb
        {
            get { return this.HGoods.Last * this.Rate; }
        }

        /// <summary>
        /// 溢价率(%); 缺少A股价、H股价或汇率时为 null
        /// </summary>
        public decimal? Premium
        {
            get
            {
                if (this.AGoods.Last <= 0 || this.HPriceInRmb <= 0)
                {
                    return null;
                }
                return (this.AGoods.Last / this.HPriceInRmb - 1) * 100;
            }
        }
    }
}
