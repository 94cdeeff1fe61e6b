/*
 * Holds one shared instance each of the multi-cycle form and the multi-goods form, creating each
 * lazily and again once it is disposed; the open methods fill the form from the quote arguments,
 * set its title from the goods name and return that same instance.
 */
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.MultinomialCycView
{
    /// <summary>
    /// 多周期统一管理对象
    /// </summary>
    public static class CycViewManager
    {
        /// <summary>
        /// Null until first use and may later hold a disposed form, so it is read through
        /// InitCycView, which replaces it.
        /// </summary>
        private static MultinoCycViewForm m_CycView;//多周期
        private static MultinoStockViewForm m_multionStock;//多钟类别

        /// <summary>
        /// 多品种
        /// </summary>
        public static MultinoStockViewForm MultionStock
        {
            get
            {
                return InitMulitionStock();
            }
        }
      
        /// <summary>
        /// 多周期
        /// </summary>
        public static MultinoCycViewForm CycView
        {
            get
            {
                return InitCycView();
            }
        }

        /// <summary>
        /// A disposed form cannot be reused, so the IsDisposed check makes a new one; the null
        /// check covers first use.
        /// </summary>
        private static MultinoStockViewForm InitMulitionStock()
        {
            if (m_multionStock == null || m_multionStock.IsDisposed)
            {
                m_multionStock = new MultinoStockViewForm();
            }
            return m_multionStock;
        }

        private static MultinoCycViewForm InitCycView()
        {
            if (m_CycView == null || m_CycView.IsDisposed)
            {
                m_CycView = new MultinoCycViewForm();
            }
            return m_CycView;
        }

        /// <summary>
        /// 打开多周期图
        /// </summary>
        public static MultinoCycViewForm OpenMultionCycView(QuoteGoodsEventArgs args)
        {
            CycView.InitMutilCycView(args);
            // A list opened with no main goods passes null goods; the title then names no goods.
            CycView.Text = "多周期图[" + (args.Goods == null ? string.Empty : args.Goods.Name) + "]";
            // Returns the field, which the CycView reads above have just set to a live form.
            return m_CycView;
        }

        /// <summary>
        /// 打开多品种图
        /// </summary>
        public static MultinoStockViewForm OpenMultionStockView(QuoteGoodsEventArgs args,CycleType cyc)
        {
            // Set before IniteStockView, so the form already holds the requested cycle when it
            // initialises.
            MultionStock.CurrCyc = cyc;
            MultionStock.IniteStockView(args);
            MultionStock.Text = "多股同列[" + (args.Goods == null ? string.Empty : args.Goods.Name) + "]";
            return m_multionStock;
        }
    }
}
