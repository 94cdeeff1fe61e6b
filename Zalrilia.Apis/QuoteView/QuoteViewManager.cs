/*
 * Decides which QuoteViewForm shows a goods and hands the goods to it. It remembers the view last
 * created or activated. In ModifyCurrent mode that view is reused while it exists; otherwise each
 * call builds a new form. Open returns the form without calling Show, and returns null when goods
 * is null.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.QuoteView
{
    /// <summary>
    /// 打开报价图。QuoteView.OpenMode 为 ModifyCurrent 时在最近使用的报价图中换品种，否则开新窗口。
    /// </summary>
    public static class QuoteViewManager
    {
        private static QuoteViewForm m_CurrentView;

        public static Form Open(QuoteGoods goods)
        {
            return Open(goods, null, -1);
        }

        /// <summary>
        /// 打开品种，goodsList 为前后翻品种用的商品行（列 Exchange、SecCode），goodsIndex 为品种所在行
        /// </summary>
        public static Form Open(QuoteGoods goods, DataRow[] goodsList, int goodsIndex)
        {
            QuoteViewForm form = GetViewForm(goods);
            if (form != null)
            {
                form.OpenGoods(goods, goodsList, goodsIndex);
            }
            return form;
        }

        public static Form Open(QuoteGoods goods, CycleType cycle, DataRow[] goodsList, int goodsIndex)
        {
            QuoteViewForm form = GetViewForm(goods);
            if (form != null)
            {
                form.OpenGoods(goods, cycle, goodsList, goodsIndex);
            }
            return form;
        }

        private static QuoteViewForm GetViewForm(QuoteGoods goods)
        {
            if (goods == null)
            {
                return null;
            }
            // The IsDisposed check stops a view that has already been disposed from being reused.
            if (ApplicationOptions.Default.QuoteView.OpenMode == QuoteViewOpenMode.ModifyCurrent
                && m_CurrentView != null && !m_CurrentView.IsDisposed)
            {
                return m_CurrentView;
            }
            QuoteViewForm form = new QuoteViewForm();
            form.Activated += new EventHandler(form_Activated);
            form.FormClosed += new FormClosedEventHandler(form_FormClosed);
            // A new view counts as current at once, before it is ever activated.
            m_CurrentView = form;
            return form;
        }

        private static void form_Activated(object sender, EventArgs e)
        {
            m_CurrentView = (QuoteViewForm)sender;
        }

        private static void form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only the current view clears the reference, so closing a background view leaves the
            // current one in place.
            if (m_CurrentView == sender)
            {
                m_CurrentView = null;
            }
        }
    }
}
