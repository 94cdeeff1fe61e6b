/*
 * Opens trade detail windows and reuses an open one for the same goods and opened type. Open
 * windows are kept in m_Forms, and each one removes itself from the list when it is closed. A null
 * goods returns null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.TradeDetail
{
    /// <summary>
    /// 打开成交明细与分价表窗口；同一品种同一种明细只开一个窗口
    /// </summary>
    public static class TradeDetailManager
    {
        private static readonly List<TradeDetailForm> m_Forms = new List<TradeDetailForm>();

        public static Form OpenTradeDetail(QuoteGoods goods, TradeDetailType type)
        {
            if (goods == null)
            {
                return null;
            }
            foreach (TradeDetailForm opened in m_Forms)
            {
                // Sameness is goods.Equals plus OpenedType. The open form is returned as it is,
                // without being shown or activated.
                if (opened.OpenedType == type && goods.Equals(opened.MainGoods))
                {
                    return opened;
                }
            }
            TradeDetailForm form = new TradeDetailForm();
            form.FormClosed += new FormClosedEventHandler(form_FormClosed);
            // OpenDetail runs before the form is listed, and the form is returned unshown.
            form.OpenDetail(goods, type);
            m_Forms.Add(form);
            return form;
        }

        private static void form_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_Forms.Remove((TradeDetailForm)sender);
        }
    }
}
