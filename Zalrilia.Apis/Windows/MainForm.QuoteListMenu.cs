/*
 * Menu handlers on the main window that act on the active MDI child, but only when that child
 * implements IQuoteListOperate. The export handler reads the list's goods collection, its grid
 * columns and the window caption, and passes them to a modal export dialog. The other handlers
 * open new MDI windows through ShowMdi. The linkage, analysis and minute-chart handlers use the
 * list's MainGoods, while the optional-stock handler opens a fresh quote list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.QuoteView;
using Zalrilia.Apis.Management;
using Zalrilia.Apis.QuoteList;
using Zalrilia.Apis.ExportQuote;
using Zalrilia.Apis.QuoteRelevance;

namespace Zalrilia.Apis.Windows
{
    partial class MainForm
    {
        #region 菜单
        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mQuoteExport_ItemClick(object sender, ItemClickEventArgs e)
        {
            // With no active child, ActiveMdiChild is null and the type test fails, so the click
            // does nothing; the same guard starts every handler below.
            if (this.ActiveMdiChild is IQuoteListOperate)
            {
                IQuoteListOperate quoteList = (IQuoteListOperate)this.ActiveMdiChild;
                GoodsKeyedCollection dataSource = quoteList.DataSource;
                // The child window's caption is passed to the export as the quote type label.
                string quoteType = this.ActiveMdiChild.Text;
                // A null or empty collection skips the export silently, and so does a grid with
                // zero columns below; no message is shown.
                if (dataSource != null && dataSource.Count > 0)
                {
                    GridColumnCollection columns = quoteList.Columns;
                    if (columns.Count > 0)
                    {
                        ExportQuoteFrom frm = ExportQuoteManager.OpenQuoteListExport(dataSource, columns, quoteType);
                        // The dialog is modal, so Close runs only after the user dismisses it.
                        frm.ShowDialog();
                        frm.Close();
                    }
                }
            }
        }
        /// <summary>
        /// 自选股
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mQuoteOptional_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteListOperate)
            {
                // The active list is only a precondition here; none of its data is passed to the
                // new list window.
                ShowMdi(QuoteListManager.OpenQuoteList());
            }
        }
        /// <summary>
        /// 联动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mrelatingPrice_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteListOperate)
            {
                IQuoteListOperate quoteList = (IQuoteListOperate)this.ActiveMdiChild;
                QuoteGoods goods = quoteList.MainGoods;
                // A null MainGoods means no goods are current in the list, so no linkage window
                // opens.
                if (goods != null)
                {
                    ShowMdi(RelevanceManager.Open(goods));
                }
            }
        }
        /// <summary>
        /// 分析
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barArtAnalyse_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteListOperate)
            {
                IQuoteListOperate quoteList = (IQuoteListOperate)this.ActiveMdiChild;
                QuoteGoods goods = quoteList.MainGoods;
                if (goods != null)
                {
                    // This call differs from the minute-chart handler's call only in the cycle
                    // type.
                    ShowMdi(QuoteViewManager.Open(goods, CycleType.ArtSystem, null, -1));
                }
            }
        }
        /// <summary>
        /// 分时图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QuoteMinuteTikView_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteListOperate)
            {
                IQuoteListOperate quoteList = (IQuoteListOperate)this.ActiveMdiChild;
                QuoteGoods goods = quoteList.MainGoods;
                if (goods != null)
                {
                    ShowMdi(QuoteViewManager.Open(goods, CycleType.分时, null, -1));
                }
            }
        }
        #endregion


    }
}
