/*
 * Handlers on the main window that drive its tabbed MDI workspace: they open quote lists,
 * multi-cycle and multi-stock views, news pages and query forms through their managers and pass
 * each result to ShowMdi. Most handlers read the active MDI child through the interface it
 * implements, IQuoteListOperate, IQuoteViewOperate or IMulitViewOperate, to pick the goods, rows
 * and cycle for the next view. Layout mode, view count, open mode and ticker visibility are
 * written to ApplicationOptions.Default. Closing the window saves user data before it stops the
 * quote feed, links and alerts. The print bar saves a screen capture of the active child as a
 * bitmap on the desktop.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using DevExpress.Utils.Drawing.Animation;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTabbedMdi;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;

using Zalrilia.Diagnostics.AddinConsole;

using Zalrilia.Apis.Data;
using Zalrilia.Apis.Users;
using Zalrilia.Apis.RollingQuote;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.Management;
using Zalrilia.Apis.QuoteList;
using Zalrilia.Apis.Information;
using Zalrilia.Apis.ExportQuote;
using Zalrilia.Apis.MultinomialCycView;
using Zalrilia.Apis.QuoteScout;
using Zalrilia.Apis.PlusView;
using Zalrilia.Apis.QuoteView;
using Zalrilia.Apis.QuoteRelevance;
using Zalrilia.Apis.QuoteDataOperate;
using Zalrilia.Apis.Printing;

namespace Zalrilia.Apis.Windows
{
    public partial class MainForm : Form
    {
        #region InitializeComponent

       
        /// <summary>
        /// Runs while the font radio group changes and applies the new style only when the active
        /// child is a quote list.
        /// </summary>
        private void repositoryItemRadioGroup1_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteListOperate)
            {
                IQuoteListOperate op = (IQuoteListOperate)this.ActiveMdiChild;
                // The radio group's new value is cast straight to QuoteGridFontStyle, so its item
                // values must equal the enum values.
                op.FontStyle = (QuoteGridFontStyle)e.NewValue;
            }
            // Runs whether or not a quote list is active, so the menu closes after any choice,
            // even one that had no target.
            this.barManager1.CloseMenus();
        }

        /// <summary>
        /// Sets the radio group to the active list's style before the menu opens, the reverse of
        /// the cast in the handler above. With no quote list active, the group keeps its last
        /// value.
        /// </summary>
        private void miOpenFontStyle_Popup(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteListOperate)
            {
                IQuoteListOperate op = (IQuoteListOperate)this.ActiveMdiChild;
                this.miFontStyleChanger.EditValue = (int)op.FontStyle;
            }
        }
        #endregion









        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowMdi(QuoteListManager.OpenQuoteList());
        }

        private void barlistOpenMutilStock_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // If no quote list is active, rows stay null, so the check below replaces this global
            // goods with the cached one.
            QuoteGoods organizedGoods = QuoteGoodsManager.MainGoods;
            DataRow[] organizedRows = null;
            IQuoteListOperate op = this.ActiveMdiChild as IQuoteListOperate;
            int goodsIndex = -1;
            if (op != null)
            {
                organizedGoods = op.MainGoods;
                organizedRows = op.GoodsRow;
                goodsIndex = op.GoodsIndex;
            }

            // If either value is missing, both come from the cache, so goods and rows always share
            // one source and the index restarts at 0.
            if (organizedGoods == null || organizedRows == null)
            {
                organizedGoods = GetQuoteGoodsByCaches();
                organizedRows = GetQuoteGoodsDataRowByCaches();
                goodsIndex = 0;
            }

            QuoteGoodsEventArgs ev = new QuoteGoodsEventArgs(organizedGoods, organizedRows, goodsIndex);
            // The cycle is the default stored in the chosen goods' own config.
            ShowMdi(CycViewManager.OpenMultionStockView(ev, organizedGoods.Config.DefaultCycle));
        }

        /// <summary>
        /// The page count guard keeps the last tab open.
        /// </summary>
        private void CloseMdiChidForm(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.xtraTabbedMdiManager1.Pages.Count > 1)
            {
                this.ActiveMdiChild.Close();
            }
        }

        private void xtraTabbedMdiManager1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Only a right-click on a tab header opens the menu, at the cursor. Clicks on page
                // bodies are ignored.
                BaseTabHitInfo hitInfo = xtraTabbedMdiManager1.CalcHitInfo(e.Location);
                if (hitInfo.HitTest == XtraTabHitTest.PageHeader)
                {
                    contextMenuStrip1.Show(Cursor.Position);
                }
            }
        }


        private void miCurrClose_Click(object sender, EventArgs e)
        {
            if (this.xtraTabbedMdiManager1.Pages.Count > 1)
            {
                this.ActiveMdiChild.Close();
            }
        }

        private void miCloseRest_Click(object sender, EventArgs e)
        {
            if (this.xtraTabbedMdiManager1.Pages.Count > 1)
            {
                XtraMdiTabPage currPage = xtraTabbedMdiManager1.SelectedPage;
                XtraMdiTabPageCollection pageList = xtraTabbedMdiManager1.Pages;

                //遍历取得多于的Page集合
                XtraMdiTabPageCollection otherPages = new XtraMdiTabPageCollection();
                // The other pages go into a separate collection first because closing a child
                // changes the live Pages collection.
                for (int i = 0; i < pageList.Count; i++)
                {
                    if (pageList[i] != currPage)
                    {
                        otherPages.Add(pageList[i]);
                    }
                }
                // 关闭
                foreach (XtraMdiTabPage item in otherPages)
                {
                    item.MdiChild.Close();
                }
            }
        }

        #region  shortcutkey
        /// <summary>
        /// Ctrl combinations are handled first and then return, so a Ctrl key never reaches the
        /// plain-key switch below. Ctrl+G opens the relevance view only when a main goods is set.
        /// </summary>
        private void MainForm_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.G:
                        if (QuoteGoodsManager.MainGoods != null)
                            ShowMdi(RelevanceManager.Open(QuoteGoodsManager.MainGoods));
                        break;
                }
                return;
            }
            // F3, F4 and F7 each look up one fixed exchange and code pair and open it through
            // QuoteGoodsManager.Open rather than ShowMdi. A failed lookup does nothing. F6 opens
            // the same quote list as the toolbar button.
            switch (e.KeyCode)
            {
                case Keys.F3:
                    QuoteGoods shanghaiIndex = QuoteCategoryManager.FindGoods("17", "000001");
                    if (shanghaiIndex != null)
                        QuoteGoodsManager.Open(shanghaiIndex);
                    break;
                case Keys.F4:
                    QuoteGoods shenzhenIndex = QuoteCategoryManager.FindGoods("18", "399001");
                    if (shenzhenIndex != null)
                        QuoteGoodsManager.Open(shenzhenIndex);
                    break;
                case Keys.F5:
                    break;
                case Keys.F6:
                    ShowMdi(QuoteListManager.OpenQuoteList());
                    break;
                case Keys.F7 :
                    QuoteGoods hangSengIndex = QuoteCategoryManager.FindGoods("81", "HSI");
                    if (hangSengIndex != null)
                        QuoteGoodsManager.Open(hangSengIndex);
                    break;
                      
            }
        }

#endregion
        /// <summary>
        /// Setting MdiParent to null detaches the tabbed manager so the standard LayoutMdi can
        /// arrange free child windows. Each layout stores its mode: 0 cascade, 1 horizontal tile, 2
        /// vertical tile.
        /// </summary>
        private void miCarry_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.xtraTabbedMdiManager1.MdiParent = null;
            this.LayoutMdi(MdiLayout.Cascade);
            ApplicationOptions.Default.MdiLayoutMode = 0;
        }

        private void barCheckItem18_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.xtraTabbedMdiManager1.MdiParent = null;
            this.LayoutMdi(MdiLayout.TileHorizontal);
            ApplicationOptions.Default.MdiLayoutMode = 1;
        }

        private void barCheckItem19_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.xtraTabbedMdiManager1.MdiParent = null;
            this.LayoutMdi(MdiLayout.TileVertical);
            ApplicationOptions.Default.MdiLayoutMode = 2;
        }

        private void barCheckItem20_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Reattaching the manager brings back tabbed pages, stored as mode 4. No LayoutMdi
            // call is needed here.
            this.xtraTabbedMdiManager1.MdiParent = this;
            ApplicationOptions.Default.MdiLayoutMode = 4;
        }

        private void barButtonItem25_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The two site buttons go through OpenWebSit, while the economy index buttons below
            // get a form from InfoManager and show it as an MDI page.
            OpenWebSit(WebSiteType.CaiJingInfo);
        }

        private void barButtonItem28_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OpenWebSit(WebSiteType.SinaQhInfo);
        }

        private void barButtonItem26_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowMdi(InfoManager.OpenEconomyIndex(WebSiteType.SinaEcoIndex));
        }

        private void barButtonItem27_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowMdi(InfoManager.OpenEconomyIndex(WebSiteType.ForexMIIEconomyIndex));
        }


        private void MainForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A key already handled by a child is ignored.
            if (e.Handled)
                return;
            switch (e.KeyChar)
            {
                case (char)Keys.Escape:
                    // Escape closes the active child only while more than one child exists, like
                    // the tab close guard, but it counts MdiChildren rather than tab pages.
                    if (this.MdiChildren != null && this.MdiChildren.Length > 1)
                        this.ActiveMdiChild.Close();
                    break;
                case (char)Keys.Tab:
                    break;
                case (char)Keys.Insert:
                    break;
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            

            // Only a close started by the user asks for confirmation. Other close reasons go
            // straight to saving and shutdown.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (MessageDialog.Show(this, "确定退出系统吗?", "退出询问", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    // Cancelling returns before anything is saved or stopped, so the session goes
                    // on unchanged.
                    e.Cancel = true;
                    return;
                }
            }
            // The added-goods list and user config are saved before the feed and links stop.
            AddGoodsToViewManager.SaveAddGoodsListToDisk();
            UserManager.SaveUserConfig();
            // The ticker is stopped and disposed here only while its animation runs.
            if (quoteNewsLane1.AnimalEnabled)
            {
                quoteNewsLane1.AnimalStop();
                quoteNewsLane1.Dispose();
            }
            QuoteGoodsManager.StopQuote();
            LinkerManager.CloseAllLinker();
            QuoteScontManager.ClearConditionVigilance();
        }
        private void miDelegateStart_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Starts the external trade program from the configured path, with the program's own
            // folder as working directory so relative paths resolve there.
            string p = ApplicationParamater.NominalInfo.TradeSystemPath;
            if (File.Exists(p))
            {
                p = Path.GetFullPath(p);
                string directory = Path.GetDirectoryName(p);
                ProcessStartInfo startInfo = new ProcessStartInfo(p);
                startInfo.WorkingDirectory = directory;
                try
                {
                    // The trade pipe starts before the process. An exception from either call is
                    // only logged, with no message to the user.
                    TradePipeManager.Start();
                    Process.Start(startInfo);
                }
                catch (Exception ex)
                {
                    FileLog.Write(ex);
                }
            }
            else
            {
                // A missing file is reported under the configured trade name.
                MessageDialog.Show(this, ApplicationParamater.NominalInfo.TradeName + " 可能被卸载或移除,无法打开.", "文件未找到");
            }
        }

        /// <summary>
        /// Opens a multi-cycle view. Case by case: with no list active, goods is the global main
        /// goods, rows are null and the index is -1. With no goods, cached rows are used, goods is
        /// found from the first row and the index is 0. With goods but no rows, the goods' exchange
        /// rows are loaded and the index is its matching row.
        /// </summary>
        private void barButtonItem11_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            QuoteGoods organizedGoods = QuoteGoodsManager.MainGoods;
            DataRow[] organizedRows = null;
            IQuoteListOperate op = this.ActiveMdiChild as IQuoteListOperate;
            int goodsIndex = -1;
            if (op != null)
            {
                organizedGoods = op.MainGoods;
                organizedRows = op.GoodsRow;
                goodsIndex = op.GoodsIndex;
            }

            if (organizedGoods == null)
            {
                // If a list supplied rows but no goods, those rows and the list's index are kept
                // and goods stays null.
                if (organizedRows == null || organizedRows.Length == 0)
                {
                    organizedRows = GetQuoteGoodsDataRowByCaches();
                    if (organizedRows != null && organizedRows.Length > 0)
                        organizedGoods = QuoteCategoryManager.FindGoods(organizedRows[0].ItemArray[0].ToString(), organizedRows[0].ItemArray[1].ToString());
                    goodsIndex = 0;
                }
            }
            else
            {
                if (organizedRows == null || organizedRows.Length == 0)
                {
                    // The index stays at -1 when no row matches both Exchange and SecCode.
                    organizedRows = QuoteCategoryManager.SelectGoodsExchangeRow(organizedGoods);
                    for (int i = 0; i < organizedRows.Length; i++)
                    {
                        DataRow d = organizedRows[i];
                        if (d["Exchange"].ToString() == organizedGoods.ExchangeCode && d["SecCode"].ToString() == organizedGoods.GoodsCode)
                        {
                            goodsIndex = i;
                            break;
                        }
                    }
                }
            }

            // Nothing opens if no rows were found.
            if (organizedRows == null)
                return;
            QuoteGoodsEventArgs ev = new QuoteGoodsEventArgs(organizedGoods, organizedRows, goodsIndex);
            ShowMdi(CycViewManager.OpenMultionCycView(ev));
        }

        /// <summary>
        /// Same selection as the multi-cycle handler, but sort rows replace exchange rows and the
        /// view opens at the minute cycle. There is no check for null rows before the view opens.
        /// </summary>
        private void barButtonItem12_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            QuoteGoods organizedGoods = QuoteGoodsManager.MainGoods;
            DataRow[] organizedRows = null;
            IQuoteListOperate op = this.ActiveMdiChild as IQuoteListOperate;
            int goodsIndex = -1;
            if (op != null)
            {
                organizedGoods = op.MainGoods;
                organizedRows = op.GoodsRow;
                goodsIndex = op.GoodsIndex;
            }

            if (organizedGoods == null)
            {
                if (organizedRows == null || organizedRows.Length == 0)
                {
                    organizedRows = GetQuoteGoodsDataRowByCaches();
                    if (organizedRows != null && organizedRows.Length > 0)
                        organizedGoods = QuoteCategoryManager.FindGoods(organizedRows[0].ItemArray[0].ToString(), organizedRows[0].ItemArray[1].ToString());
                    goodsIndex = 0;
                }
            }
            else
            {
                if (organizedRows == null || organizedRows.Length == 0)
                {
                    organizedRows = QuoteCategoryManager.SelectGoodsSortRow(organizedGoods);
                    for (int i = 0; i < organizedRows.Length; i++)
                    {
                        DataRow d = organizedRows[i];
                        if (d["Exchange"].ToString() == organizedGoods.ExchangeCode && d["SecCode"].ToString() == organizedGoods.GoodsCode)
                        {
                            goodsIndex = i;
                            break;
                        }
                    }
                }
            }

            QuoteGoodsEventArgs ev = new QuoteGoodsEventArgs(organizedGoods, organizedRows, goodsIndex);
            ShowMdi(CycViewManager.OpenMultionStockView(ev, CycleType.MINUTE));


        }
        



        /// <summary>
        /// The stored open mode follows the item's checked state after the click.
        /// </summary>
        private void miNewWindowsOpen_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (miNewWindowsOpen.Checked)
            {
                ApplicationOptions.Default.QuoteView.OpenMode = QuoteViewOpenMode.NewWindows;
            }
            else
            {
                ApplicationOptions.Default.QuoteView.OpenMode = QuoteViewOpenMode.ModifyCurrent;
            }
        }

        private void MainForm_LocationChanged(object sender, EventArgs e)
        {
           
        }
        /// <summary>
        /// Closing the rolling window brings back the main window.
        /// </summary>
        private void RollingManagerMainUse_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.ResumeMainForm();
        }
        private void ResumeMainForm()
        {
            // Unsubscribing first stops the Close below from raising FormClosed and re-entering
            // this method. The IsDisposed check skips a window that is already gone.
            RollingManager.MainUse.FormClosed -= RollingManagerMainUse_FormClosed;
            if (!RollingManager.MainUse.IsDisposed)
                RollingManager.MainUse.Close();
            // The window is maximized, shown and activated whether it was hidden or only behind
            // the rolling window.
            this.WindowState = FormWindowState.Maximized;
            this.Show();
            this.Activate();
        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.ResumeMainForm();
        }

        private void miResumeMainForm_Click(object sender, EventArgs e)
        {
            this.ResumeMainForm();
        }

        /// <summary>
        /// Only switches visibility, unlike the rolling news item, which also saves the setting and
        /// manages the animation.
        /// </summary>
        private void miNewsBar_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.barNewsRect.Visible = this.miNewsBar.Checked;
            this.quoteNewsLane1.Visible = this.miNewsBar.Checked;
        }

        /// <summary>
        /// Uses the active quote view's goods and keeps its current cycle. The index is the goods'
        /// position among its sort rows, or -1 if no row matches.
        /// </summary>
        private void barMutliStock_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // 打开多板块
            int index = -1;
            IQuoteViewOperate op = this.ActiveMdiChild as IQuoteViewOperate;

            DataRow[] rows = QuoteCategoryManager.SelectGoodsSortRow(op.MainGoods);
            for (int i = 0; i < rows.Length; i++)
            {
                DataRow d = rows[i];
                if (d["Exchange"].ToString() == op.MainGoods.ExchangeCode && d["SecCode"].ToString() == op.MainGoods.GoodsCode)
                {
                    index = i;
                    break;
                }
            }
            QuoteGoodsEventArgs ev = new QuoteGoodsEventArgs(op.MainGoods, rows, index);
            ShowMdi(CycViewManager.OpenMultionStockView(ev, op.CurrCycleType));
            // Checks the item that matches the stored view count. Any other value leaves all three
            // as they are.
            switch (ApplicationOptions.Default.QuoteView.ViewCount)
            {
                case ViewCount.Four:
                    barFourStock.Checked = true;
                    break;
                case ViewCount.Six:
                    barSixStock.Checked = true;
                    break;
                case ViewCount.Nine:
                    barNineStock.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// The four, six and nine items act as one radio group. Each runs only when its item
        /// becomes checked, stores the count, unchecks the other two and asks the active multi-view
        /// to redraw. Unchecking the checked item changes nothing and leaves none checked.
        /// </summary>
        private void barFourStock_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (barFourStock.Checked)
            {
                ApplicationOptions.Default.QuoteView.ViewCount = ViewCount.Four;
                barNineStock.Checked = false;
                barSixStock.Checked = false;
                IMulitViewOperate op = this.ActiveMdiChild as IMulitViewOperate;
                if (op != null)
                    op.UpdateViewCount();
            }
        }

        private void barSixStock_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (barSixStock.Checked)
            {
                ApplicationOptions.Default.QuoteView.ViewCount = ViewCount.Six;
                barFourStock.Checked = false;
                barNineStock.Checked = false;
                IMulitViewOperate op = this.ActiveMdiChild as IMulitViewOperate;
                if (op != null)
                    op.UpdateViewCount();
            }
        }

        private void barNineStock_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (barNineStock.Checked)
            {
                ApplicationOptions.Default.QuoteView.ViewCount = ViewCount.Nine;
                barFourStock.Checked = false;
                barSixStock.Checked = false;
                IMulitViewOperate op = this.ActiveMdiChild as IMulitViewOperate;
                if (op != null)
                    op.UpdateViewCount();
            }
        }

        private void barPreviousPage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Paging is left entirely to the active multi-view.
            IMulitViewOperate op = this.ActiveMdiChild as IMulitViewOperate;
            op.MovePrevPage();
        }

        private void barNextPage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            IMulitViewOperate op = this.ActiveMdiChild as IMulitViewOperate;
            op.MoveNextPage();
        }


        //分时线看报价页
        private void barMultiStockMinuteTik_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens a single quote view of the multi-view's main goods at the Tik cycle. The
            // K-line handler below does the same at K0.
            QuoteGoods gs = (this.ActiveMdiChild as IMulitViewOperate).MainGoods;
            if (gs != null)
            {
                ShowMdi(QuoteViewManager.Open(gs, CycleType.Tik, null, -1));
            }
        }

        //K线看报价页
        private void barMutiStockKLine_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            QuoteGoods gs = (this.ActiveMdiChild as IMulitViewOperate).MainGoods;
            if (gs != null)
            {
                ShowMdi(QuoteViewManager.Open(gs, CycleType.K0, null, -1));
            }
        }

       

        private void MutiStockChangeCyc_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            IMulitViewOperate op = this.ActiveMdiChild as IMulitViewOperate;
            // Shared by several cycle items. Each item's Tag must hold a CycleType. Items without
            // a Tag, or clicks with no multi-view active, are ignored.
            if(op != null && e.Item.Tag != null)
            {
                op.ChangeCyc((CycleType)e.Item.Tag);
            }
        }

        private void barNewsRolling_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.barNewsRect.Visible = this.barNewsRolling.Checked;
            this.quoteNewsLane1.Visible = this.barNewsRolling.Checked;
            // Unlike the news bar item, this handler saves the ticker's visibility in the options.
            ApplicationOptions.Default.NewsBarVisible = barNewsRolling.Checked;
            if (barNewsRolling.Checked)
            {
                // The lane is laid over the bar's control. Its position comes from the parent's
                // location and its size from the control. Height minus 4 and Y plus 2 leave 2
                // pixels above and below: with a 24-pixel control, the lane is 20 pixels high at
                // parent Y + 2.
                ISupportXtraAnimation supporter = barNewsRect;
                Control owner = supporter.OwnerControl.Parent;
                this.quoteNewsLane1.Location = new Point(owner.Location.X, owner.Location.Y + 2);
                this.quoteNewsLane1.Height = supporter.OwnerControl.Height - 4;
                this.quoteNewsLane1.Width = supporter.OwnerControl.Width;
                // Laid over the bar, so in front of it.
                this.quoteNewsLane1.BringToFront();
                // Animation starts only if news is already loaded. NewsManager then takes the lane
                // over for updates.
                if (this.quoteNewsLane1.News != null && this.quoteNewsLane1.News.Count > 0)
                    this.quoteNewsLane1.AnimalStart();
                NewsManager.Manage(this.quoteNewsLane1);
            }
            else
            {
                this.barNewsRect.Visible = false;
                this.quoteNewsLane1.Visible = false;
                // Hiding also unregisters the lane so NewsManager stops managing it.
                NewsManager.Unmanage(this.quoteNewsLane1);
            }
        }

        private void btnConditSelecedHK_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The three query handlers get their forms from DataOperateManager and show them as
            // MDI pages.
            ConditionSelecedStockFrom frm = DataOperateManager.OpenConditSelecedStock();
            this.ShowMdi(frm);
        }

        private void btnQueryCCBC_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            QueryCBBCFrom frm = DataOperateManager.OpenQueryCBBC();
            this.ShowMdi(frm);
        }

        private void btnQueryDerivatives_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            QueryDerivativesStockFrom frm = DataOperateManager.OpenQueryDerivativesStock();
            this.ShowMdi(frm);
        }

        private void chkBlack2White_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // This flag is read when a capture is saved and decides whether its colours are
            // inverted.
            ControlParamater.Black2White = chkBlack2White.Checked;
        }

        private void miPrint2File_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild != null)
            {
                // The file name joins the child's caption with the server time's ToBinary value, a
                // 64-bit number, so captures taken at different times get different names on the
                // desktop.
                string bmp = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), this.ActiveMdiChild.Text + ApplicationParamater.ServerTimeNow.ToBinary() + ".bmp");
                this.SaveActiveMdiChildImage(bmp);
                // The print bar opened by the button below is hidden again once the file is saved.
                this.barPrint.Visible = false;
                MessageDialog.Show(this, "打印完毕,已将文件放置在桌面上");
            }
        }

        private void SaveActiveMdiChildImage(string bmpFile)
        {
            // Bounds are relative to the MDI client area, so the location goes through
            // Parent.PointToScreen before copying. The copy takes whatever is on screen in that
            // rectangle, including any window lying on top.
            Rectangle formRectangle = ActiveMdiChild.Bounds;
            Bitmap bm = new Bitmap(formRectangle.Width, formRectangle.Height);
            Graphics g = Graphics.FromImage(bm);
            Point screenLocation = this.ActiveMdiChild.Parent.PointToScreen(formRectangle.Location);
            g.CopyFromScreen(screenLocation, new Point(0, 0), formRectangle.Size);
            if (ControlParamater.Black2White)
            {
                for (int i = 0; i < formRectangle.Width; i++)
                {
                    for (int j = 0; j < formRectangle.Height; j++)
                    {
                        Color c = bm.GetPixel(i, j);
                        // Each channel is inverted, and the three-argument FromArgb makes the
                        // pixel opaque. For example, black (0,0,0) becomes white (255,255,255),
                        // and (30,200,100) becomes (225,55,155).
                        int red = 255 - c.R;
                        int green = 255 - c.G;
                        int blue = 255 - c.B;
                        bm.SetPixel(i, j, Color.FromArgb(red, green, blue));
                    }
                }
            }
            // The bitmap is saved before the Graphics and Bitmap are disposed.
            bm.Save(bmpFile);
            g.Dispose();
            bm.Dispose();
        }

        private void barButtonItem80_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Does nothing if the print bar is already visible. Otherwise it is undocked if needed
            // and floated at a fixed location and size.
            if (!this.barPrint.Visible)
            {
                if (this.barPrint.DockStyle != BarDockStyle.None)
                    this.barPrint.DockStyle = BarDockStyle.None;
                this.barPrint.FloatLocation = new Point(733, 0);
                this.barPrint.FloatSize = new Size(234, 22);
                this.barPrint.Visible = true;
            }
        }
    }
}
