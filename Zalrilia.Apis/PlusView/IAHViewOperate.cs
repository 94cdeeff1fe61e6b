using System;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.PlusView
{
    /// <summary>
    /// AH(AB)分时图的操作: 主窗体由它打开图中品种的成交明细
    /// </summary>
    public interface IAHViewOperate
    {
        /// <summary>
        /// 焦点图的品种
        /// </summary>
        QuoteGoods MainGoods { get; }

        /// <summary>
        /// 打开成交明细
        /// </summary>
        event EventHandler<TradeDetailEventArgs> TradeDetailOpen;
    }
}
