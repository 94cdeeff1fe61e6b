/*
 * Handles the main window's menu and toolbar commands. Each handler either forwards to the active
 * MDI child, opens a modal dialog, or builds a relative page path that InfoManager turns into a
 * form for ShowMdi to host as a child window. Handlers that need an instrument read
 * QuoteGoodsManager.MainGoods first. When it is unset, or belongs to another market, they fall
 * back to the first row of the cached GoodsTbl, filtered by sort or exchange and ordered by
 * security code. OpenWebSit, OpenGoodF10 and OpenGoodF11 hold the page-building rules, while the
 * click handlers only pick a site type or pass the current main goods. Paging and drawing commands
 * act on ActiveMdiChild only when it implements the matching operate interface, so other child
 * windows leave them without effect.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.ExportQuote;
using Zalrilia.Apis.InformationNotify;
using Zalrilia.Apis.Information;
using Zalrilia.Apis.Management;
using Zalrilia.Apis.QuoteList;
using Zalrilia.Apis.QuoteView;
using Zalrilia.Apis.StaticBar;
using Zalrilia.Apis.TradeDetail;
using Zalrilia.Apis.Users;
using Zalrilia.Apis.QuoteDataOperate;

namespace Zalrilia.Apis.Windows
{
    public partial class MainForm : Form
    {
        #region 事件

        /// <summary>
        /// 上一页
        /// </summary>
        void miQuoteListPrevPage_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Paging applies only to a child that implements IQuoteListOperate; with any other
            // active child, or none, the click does nothing, so the menu item can stay enabled for
            // every window.
            if (null!=ActiveMdiChild && ActiveMdiChild is IQuoteListOperate)
            {
                IQuoteListOperate quoteList = (IQuoteListOperate)ActiveMdiChild;
                quoteList.MovePrevPage();
            }
        }
        /// <summary>
        /// 下一页
        /// </summary>
        void miQuoteListNextPage_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Uses the same guard as the previous-page handler and asks the list for its next
            // page.
            if (null!=ActiveMdiChild && ActiveMdiChild is IQuoteListOperate)
            {
                IQuoteListOperate quoteList = (IQuoteListOperate)ActiveMdiChild;
                quoteList.MoveNextPage();
            }
        }
        /// <summary>
        /// Calls MoveNext, not MoveNextPage, so it moves by one step; how large a step is depends
        /// on the list implementation.
        /// </summary>
        void miQuoteListNext_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (null!=ActiveMdiChild && ActiveMdiChild is IQuoteListOperate)
            {
                IQuoteListOperate quoteList = (IQuoteListOperate)ActiveMdiChild;
                quoteList.MoveNext();
            }
        }
        /// <summary>
        /// 尾页
        /// </summary>
        void miQuoteListLastPage_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Uses the same guard as the other paging handlers and jumps to the end of the list.
            if (null!=ActiveMdiChild && ActiveMdiChild is IQuoteListOperate)
            {
                IQuoteListOperate quoteList = (IQuoteListOperate)ActiveMdiChild;
                quoteList.MoveLast();
            }
        }
        /// <summary>
        /// 修改工具栏停靠模式
        /// </summary>
        void barToolVisible_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Tag must hold a boxed BarDockStyle; a null or any other type fails the unboxing
            // here, before any toolbar has been moved.
            BarDockStyle dockStyle = (BarDockStyle)e.Item.Tag;
            // All five toolbars get the same style so they keep one shared docking mode, for
            // example choosing Top docks each of them at the top.
            this.barQuoteListOperator.DockStyle = dockStyle;
            this.barQuoteView.DockStyle = dockStyle;
            this.barWebBrowser.DockStyle = dockStyle;
            this.barQuoteDetail.DockStyle = dockStyle;
            this.barMulitView.DockStyle = dockStyle;
            // The chosen style is stored in ApplicationOptions.Default.ToolBarMode, so code that
            // reads the options sees the mode last picked here.
            ApplicationOptions.Default.ToolBarMode = dockStyle;
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Static bar event handlers are unregistered first, before either shutdown path runs.
            StaticBarManager.UnregistEvent();

            // AllowQuit chooses between Application.Exit, which closes the message loops in order,
            // and Environment.Exit, which ends the process at once with the current exit code.
            if (Application.AllowQuit)
            {
                Application.Exit();
                Application.ExitThread();
            }
            else
            {
                Environment.Exit(Environment.ExitCode);
                Application.ExitThread();
            }

        }

        #endregion

        private void barButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The password dialog is shown modally over the main form; ShowDialog does not dispose
            // the form when it closes, so it is disposed here unless it already disposed itself.
            PasswordEditForm frm = new PasswordEditForm();
            frm.ShowDialog(this);

            if (!frm.IsDisposed)
            {
                frm.Dispose();
            }
        }

        private void barButtonItem13_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Each news and data menu item maps to one WebSiteType, and OpenWebSit builds the page
            // and opens it.
            OpenWebSit(WebSiteType.NewFinance);
        }

        private void barButtonItem5_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenWebSit(WebSiteType.NewAShare);
            
        }
        //港股
        private void barButtonItem14_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenWebSit(WebSiteType.NewHK);
        }
        //黄金
        private void barButtonItem15_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenWebSit(WebSiteType.NewGold);
        }
        //外汇新闻
        private void barButtonItem16_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenWebSit(WebSiteType.NewForex);
        }


        private void barButtonItem17_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenWebSit(WebSiteType.NewFuture);
        }

        private void btnNewColligate_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The Active site type makes OpenWebSit append the user group code to the landing
            // page.
            OpenWebSit(WebSiteType.Active);
        }

        private void barButtonItem18_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenWebSit(WebSiteType.HSNoticeTotal);
        }
        private void barButtonItem20_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenWebSit(WebSiteType.HSF10);
        }

        private void barButtonItem21_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenWebSit(WebSiteType.HSSelect);
        }

        private void barButtonItem19_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenWebSit(WebSiteType.HSCalendar);
        }

        private void barButtonItem22_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenWebSit(WebSiteType.USF10);
        }

        private void barButtonItem23_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenWebSit(WebSiteType.USF11);
        }

        private void barButtonItem24_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenWebSit(WebSiteType.USSelect);
        }

        /// <summary>
        /// Maps a site type to a relative page and opens it as an MDI child. Pages are built from
        /// literal routes plus the current instrument. Types without a case, such as StockF10
        /// reached from elsewhere, open nothing.
        /// </summary>
        private void OpenWebSit(WebSiteType websitType)
        {
            // goods is filled only by the F10 and F11 cases, and page starts empty so those cases
            // can test whether a path was built.
            Goods goods = null;
            string page = "";
            // Each case builds a path relative to the information site and passes the same site
            // type to InfoManager.OpenSubSite, whose returned form ShowMdi hosts.
            switch (websitType)
            {
                case WebSiteType.NewFinance:
                    page = "ForClient/MoreListNews.aspx?TradeCode=财经新闻&exchange=";
                    this.ShowMdi(InfoManager.OpenSubSite(WebSiteType.NewFinance, page));
                    break;
                case WebSiteType.NewAShare:
                    page = "ForClient/MoreListNews.aspx?TradeCode=A股新闻&exchange=&webType=最新&type=";
                    this.ShowMdi(InfoManager.OpenSubSite(WebSiteType.NewAShare, page));
                    break;
                case WebSiteType.NewHK:
                    page = @"/ForClient/MoreListNews.aspx?TradeCode=港股新闻&exchange=";
                    this.ShowMdi(InfoManager.OpenSubSite(WebSiteType.NewHK, page));
                    break;
                case WebSiteType.NewGold:
                    page = @"/ForClient/MoreListNews.aspx?TradeCode=黄金新闻&exchange=";
                    this.ShowMdi(InfoManager.OpenSubSite(WebSiteType.NewGold, page));
                    break;
                case WebSiteType.NewFuture:
                    page = @"/ForClient/MoreListNews.aspx?TradeCode=期货新闻&type=0";
                    this.ShowMdi(InfoManager.OpenSubSite(WebSiteType.NewFuture, page));
                    break;
                case WebSiteType.NewForex:
                    page = @"/ForClient/MoreListNews.aspx?TradeCode=外汇新闻&exchange=";
                    this.ShowMdi(InfoManager.OpenSubSite(WebSiteType.NewForex, page));
                    break;
                case WebSiteType.HSNoticeTotal:
                    page = "ForClient/StockInfoA/Center/ComEventSS.aspx?isFree=1";
                    this.ShowMdi(InfoManager.OpenSubSite(WebSiteType.HSNoticeTotal, page));
                    break;
                case WebSiteType.HSF10:
                    // The main instrument is used directly only when its Sort is SH. Otherwise the
                    // first SH row in the goods cache by seccode is used, and when the cache has
                    // none, the fixed code 000001 with exchange 18 is used.
                    goods = QuoteGoodsManager.MainGoods;
                    if (goods != null)
                    {
                        if (goods.Sort == GoodsType.SH)
                        {
                            page = string.Format("ForClient/StockInfoA/F11/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}", goods.GoodsCode, goods.ExchangeCode, 1);
                        }
                        else
                        {
                            // Cache rows are read by position, with column 1 filling TradeCode and
                            // column 0 filling exchange, so the GoodsTbl column order must not
                            // change.
                            DataRow[] rows = Caches.Select(MemoryCacheType.GoodsTbl, "Sort=" + ((int)GoodsType.SH).ToString(), "seccode asc");
                            if (rows.Length > 0)
                            {
                                page = string.Format("ForClient/StockInfoA/F11/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}", rows[0].ItemArray[1].ToString(), rows[0].ItemArray[0].ToString(),1);
                            }
                            else 
                            {
                                page = string.Format("ForClient/StockInfoA/F11/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}", "000001", "18",1);
                            }
                        }
                    }
                    else
                    {
                        // With no main instrument, the same cache fallback as in the branch above
                        // applies.
                        DataRow[] rows = Caches.Select(MemoryCacheType.GoodsTbl, "Sort=" + ((int)GoodsType.SH).ToString(), "seccode asc");
                        if (rows.Length > 0)
                        {
                            page = string.Format("ForClient/StockInfoA/F11/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}", rows[0].ItemArray[1].ToString(), rows[0].ItemArray[0].ToString(), 1);
                        }
                        else
                        {
                            page = string.Format("ForClient/StockInfoA/F11/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}", "000001", "18", 1);
                        }
                    }


                    if (!string.IsNullOrEmpty(page))
                    {
                        this.ShowMdi(InfoManager.OpenSubSite(WebSiteType.HSF10, page));
                    }
                    else
                    {
                        MessageDialog.Show(this, "您没有访问权限！");
                    }
                    break;
                case WebSiteType.HSSelect:
                    page = "ForClient/StockInfoA/Rating.aspx?IsFree=1";
                    this.ShowMdi(InfoManager.OpenSubSite(WebSiteType.HSSelect, page));
                    break;
                case WebSiteType.HSCalendar:
                    page = string.Format("ForClient/DataCenter/ComEvent.aspx?IsFree={0}", 1);
                    this.ShowMdi(InfoManager.OpenSubSite(WebSiteType.HSCalendar, page));
                    break;
                case WebSiteType.USF10:
                    // Only an instrument whose ExchangeCode is the string 81 is used directly.
                    // Otherwise the first cached row with Exchange=81 by SecCode is taken, and if
                    // there is none, the bare SF10.aspx page with no query string opens.
                    goods = QuoteGoodsManager.MainGoods;
                    if (goods != null)
                    {
                        if (goods.ExchangeCode == "81")
                        {
                            page = string.Format("ForClient/SmpileF10/SF10.aspx?TradeCode={0}&exchange={1}&IsFree={2}", goods.GoodsCode, goods.ExchangeCode, 1);
                        }
                        else
                        {
                            // Reads columns 1 and 0 by position, the same way as in the HSF10
                            // case.
                            DataRow[] rows = Caches.Select(MemoryCacheType.GoodsTbl, "Exchange=81", "SecCode asc");
                            if (rows.Length > 0)
                            {
                                page = string.Format("ForClient/SmpileF10/SF10.aspx?TradeCode={0}&exchange={1}&IsFree={2}", rows[0].ItemArray[1].ToString(), rows[0].ItemArray[0].ToString(), 1);
                            }
                            else
                            {
                                page = string.Format("ForClient/SmpileF10/SF10.aspx");
                            }
                        }
                    }
                    else
                    {
                        DataRow[] rows = Caches.Select(MemoryCacheType.GoodsTbl, "Exchange=81", "SecCode asc");
                        if (rows.Length > 0)
                        {
                            page = string.Format("ForClient/SmpileF10/SF10.aspx?TradeCode={0}&exchange={1}&IsFree={2}", rows[0].ItemArray[1].ToString(), rows[0].ItemArray[0].ToString(), 1);
                        }
                        else
                        {
                            page = string.Format("ForClient/SmpileF10/SF10.aspx");
                        }
                    }
                    if (!string.IsNullOrEmpty(page))
                    {
                        this.ShowMdi(InfoManager.OpenSubSite(WebSiteType.USF10, page));
                    }
                    else
                    {
                        MessageDialog.Show(this, "您没有访问权限！");
                    }
                    break;
                case WebSiteType.USF11:
                    // Unlike USF10, if the main instrument is on another exchange and the cache
                    // has no Exchange=81 row, page stays empty and the permission message is
                    // shown. With no main instrument at all, the bare CPTS.aspx page is used
                    // instead.
                    goods = QuoteGoodsManager.MainGoods;
                    if (goods != null)
                    {
                        if (goods.ExchangeCode == "81")
                        {
                            page = string.Format("ForClient/F10/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}", goods.GoodsCode, goods.ExchangeCode, 1);
                        }
                        else
                        {
                            DataRow[] rows = Caches.Select(MemoryCacheType.GoodsTbl, "Exchange=81", "SecCode asc");
                            if (rows.Length > 0)
                            {
                                page = string.Format("ForClient/F10/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}", rows[0].ItemArray[1].ToString(), rows[0].ItemArray[0].ToString(), 1);
                            }
                        }
                    }
                    else
                    {
                        DataRow[] rows = Caches.Select(MemoryCacheType.GoodsTbl, "Exchange=81", "SecCode asc");
                        if (rows.Length > 0)
                        {
                            page = string.Format("ForClient/F10/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}", rows[0].ItemArray[1].ToString(), rows[0].ItemArray[0].ToString(), 1);
                        }
                        else
                        {
                            page = string.Format("ForClient/F10/CPTS.aspx");
                        }
                    }
                    // An empty page at this point comes only from the branch described above,
                    // where a main instrument exists but no exchange 81 row is cached.
                    if (!string.IsNullOrEmpty(page))
                    {
                        this.ShowMdi(InfoManager.OpenSubSite(WebSiteType.USF11, page));
                    }
                    else
                    {
                        MessageDialog.Show(this, "您没有访问权限！");
                    }
                    break;
                case WebSiteType.USSelect:
                    page = "ForClient/DataCenter/Rating.aspx?IsFree=1";
                    this.ShowMdi(InfoManager.OpenSubSite(WebSiteType.USSelect, page));
                    break;
                case WebSiteType.USCalendar:
                    // USCalendar and Economics use fixed pages with no instrument and no IsFree
                    // parameter.
                    page = "/ForClient/Economy/IndexCompare.aspx";
                    this.ShowMdi(InfoManager.OpenSubSite(WebSiteType.USCalendar, page));
                    break;
                case WebSiteType.Economics:
                    page = "/ForClient/Economy/EconomyDate.aspx";
                    this.ShowMdi(InfoManager.OpenSubSite(WebSiteType.Economics, page));
                    break;
                case WebSiteType.Active:
                    // The group code is appended as text, so the landing page changes with
                    // PremissionHelper.UserGroupCode.
                    page = @"/default.aspx?userGroup=" + PremissionHelper.UserGroupCode.ToString();
                    this.ShowMdi(InfoManager.OpenSubSite(WebSiteType.Active, page));
                    break;
            }
        }


        /// <summary>
        /// 帮助
        /// </summary>
        private void barButtonItem35_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Help, the operation manual and the company site each receive a ready form from
            // InfoManager, which ShowMdi then hosts.
            this.ShowMdi(InfoManager.OpenHelp());
        }

        /// <summary>
        /// 操作手册
        /// </summary>
        private void barButtonItem30_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.ShowMdi(InfoManager.OpenOperateHelp());
        }

        /// <summary>
        /// 网站
        /// </summary>
        private void miCompanySite_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The address comes from ApplicationParamater.NominalInfo.WebSite, not from a page
            // relative to the information site.
            this.ShowMdi(InfoManager.OpenWebSite(ApplicationParamater.NominalInfo.WebSite));
        }

        private void barButtonItem31_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Uses the OpenSubSite overload that takes only a page and no WebSiteType.
            string page = "ForClient/Product/MiAnalyseIndex.aspx";
            this.ShowMdi(InfoManager.OpenSubSite(page));
        }

        /// <summary>
        /// 手动更新
        /// </summary>
        private void miCheckUpdate_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Starts the updater in manual mode; any result or message is left to UpdateManager.
            UpdateManager.Update(UpdateMode.Manual);
        }

        /// <summary>
        /// 关于产品
        /// </summary>
        private void barButtonItem29_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A new about box is created on each click, shown modally, and disposed once
            // ShowDialog returns.
            AboutBox aboutBox = new AboutBox();
            aboutBox.ShowDialog(this);
            aboutBox.Dispose();
        }

        /// <summary>
        /// 系统信息
        /// </summary>
        private void barButtonItem4_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Same pattern as the about box: a new system information form per click, shown
            // modally, then disposed.
            SystemInfoForm systemInfoForm = new SystemInfoForm();
            systemInfoForm.ShowDialog(this);
            systemInfoForm.Dispose();
        }

        /// <summary>
        /// 动态行情
        /// </summary>
        private void barButtonItem6_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The dynamic quote item passes CycleType.第一根K线, while the day and week items below
            // pass 日线 and 时间分割线开始; OpenQuoteView only forwards the cycle.
            OpenQuoteView(CycleType.第一根K线);
        }

        /// <summary>
        /// 日K
        /// </summary>
        private void barButtonItem7_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenQuoteView(CycleType.日线);
        }

        /// <summary>
        /// 周K
        /// </summary>
        private void barButtonItem8_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenQuoteView(CycleType.时间分割线开始);
        }

        /// <summary>
        /// Opens a chart for the main instrument, or, when none is set, for the first SH instrument
        /// in the cache by seccode; with no SH rows cached, nothing opens. The null and -1
        /// arguments go to QuoteViewManager.Open unchanged.
        /// </summary>
        private void OpenQuoteView(CycleType cyc)
        {
            QuoteGoods goods;
            if (null != QuoteGoodsManager.MainGoods)
            {
                goods = QuoteGoodsManager.MainGoods;
                ShowMdi(QuoteViewManager.Open(goods, cyc, null, -1));
            }
            else
            {
                DataRow[] rows = Caches.Select(MemoryCacheType.GoodsTbl, "Sort=" + ((int)GoodsType.SH).ToString(), "seccode asc");
                if (rows.Length > 0)
                {
                    // FindGoods takes column 0 and then column 1 of the cached row, the same
                    // columns OpenWebSit uses as exchange and code.
                    goods = QuoteCategoryManager.FindGoods(rows[0].ItemArray[0].ToString(), rows[0].ItemArray[1].ToString());
                    ShowMdi(QuoteViewManager.Open(goods, cyc, null, -1));
                }
            }
        }

        /// <summary>
        /// 分时
        /// </summary>
        private void barButtonItem9_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Picks the instrument the same way as OpenQuoteView, but also checks that FindGoods
            // returned something before opening the trade detail.
            QuoteGoods goods;
            if (null != QuoteGoodsManager.MainGoods)
            {
                goods = QuoteGoodsManager.MainGoods;
            }
            else
            {
                DataRow[] rows = Caches.Select(MemoryCacheType.GoodsTbl, "Sort=" + ((int)GoodsType.SH).ToString(), "seccode asc");
                // An empty cache ends the handler before FindGoods is called.
                if (rows.Length == 0)
                {
                    return;
                }
                goods = QuoteCategoryManager.FindGoods(rows[0].ItemArray[0].ToString(), rows[0].ItemArray[1].ToString());
            }
            if (goods != null)
            {
                ShowMdi(TradeDetailManager.OpenTradeDetail(goods, TradeDetailType.OnlyTradeDetail));
            }
        }

        /// <summary>
        /// 分价
        /// </summary>
        private void barButtonItem10_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Picks the instrument the same way as the handler above but opens the detail with
            // OnlyPriceDetail instead of OnlyTradeDetail.
            QuoteGoods goods;
            if (null != QuoteGoodsManager.MainGoods)
            {
                goods = QuoteGoodsManager.MainGoods;
            }
            else
            {
                DataRow[] rows = Caches.Select(MemoryCacheType.GoodsTbl, "Sort=" + ((int)GoodsType.SH).ToString(), "seccode asc");
                if (rows.Length == 0)
                {
                    return;
                }
                goods = QuoteCategoryManager.FindGoods(rows[0].ItemArray[0].ToString(), rows[0].ItemArray[1].ToString());
            }
            ShowMdi(TradeDetailManager.OpenTradeDetail(goods, TradeDetailType.OnlyPriceDetail));

        }

        /// <summary>
        /// 显示F10 数据
        /// </summary>
        /// <param name="goods"></param>
        public void OpenGoodF10(Goods goods)
        {
            // The checks run in order, and the first match opens its page under WebSiteType.HSF10
            // and returns; an instrument that matches none gets a message naming its code and
            // name. For example, Sort 加权指数 on exchange 81 opens WrtF10HK.aspx, while the same Sort
            // on exchange 17 skips that block and opens WRTF10.aspx, so the exchange 81 check must
            // stay ahead of the general one. goods must not be null, which btnF10_ItemClick checks
            // before calling.
            string page = "";
            if (goods.ExchangeCode == "81")
            {
                if (goods.Sort == GoodsType.简易股票型基金 || goods.Sort == GoodsType.简易指数型基金 || goods.Sort == GoodsType.简易债券型基金)
                {
                    page = string.Format("ForClient/SmpileF10/SF10.aspx?TradeCode={0}&exchange={1}&IsFree={2}", goods.GoodsCode, goods.ExchangeCode, 1);
                    this.ShowMdi(InfoManager.OpenSubSite(WebSiteType.HSF10, page));
                    return;
                }
            }
            // Only the 伦敦金 sort on exchange 91 gets the gold page; that sort on any other exchange
            // falls through to the message.
            if (goods.ExchangeCode == "91" && goods.Sort == GoodsType.伦敦金)
            {
                page = string.Format("/ForClient/SmpileF10/GoldF10.aspx?TradeCode={0}&exchange={1}&IsFree={2}", goods.GoodsCode, goods.ExchangeCode, 1);
                this.ShowMdi(InfoManager.OpenSubSite(WebSiteType.HSF10, page));
                return;
            }
            if (goods.ExchangeCode == "81")
            {
                if (goods.Sort == GoodsType.加权指数 || goods.Sort == GoodsType.美国指数ETF || goods.Sort == GoodsType.美国指数)
                {
                    page = string.Format("/ForClient/SmpileF10/WrtF10HK.aspx?TradeCode={0}&exchange={1}&IsFree={2}", goods.GoodsCode, goods.ExchangeCode, 1);
                    this.ShowMdi(InfoManager.OpenSubSite(WebSiteType.HSF10, page));
                    return;
                }
            }
            // Index-type sorts on any exchange other than 81 share the WRTF10 page.
            if (goods.Sort == GoodsType.加权指数 || goods.Sort == GoodsType.美国指数ETF || goods.Sort == GoodsType.美国指数)
            {
                page = string.Format("/ForClient/SmpileF10/WRTF10.aspx?TradeCode={0}&exchange={1}&IsFree={2}", goods.GoodsCode, goods.ExchangeCode, 1);
                this.ShowMdi(InfoManager.OpenSubSite(WebSiteType.HSF10, page));
                return;
            }
            // On exchanges 17 and 18, A shares, B shares and 简易股票型基金 share the CPTS page; a
            // 简易股票型基金 on exchange 81 was already handled by the first block.
            if (goods.ExchangeCode == "17" || goods.ExchangeCode == "18")
            {
                if (goods.Sort == GoodsType.Ａ股 || goods.Sort == GoodsType.Ｂ股 || goods.Sort == GoodsType.简易股票型基金)
                {
                    page = string.Format("/ForClient/StockInfoA/F11/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}", goods.GoodsCode, goods.ExchangeCode, 1);
                    this.ShowMdi(InfoManager.OpenSubSite(WebSiteType.HSF10, page));
                    return;
                }
            }
            MessageDialog.Show(this, "暂时未提供" + goods.GoodsCode + goods.Name + "F10的相关资料", "提示");
        }

        /// <summary>
        /// 显示F11 数据
        /// </summary>
        /// <param name="goods"></param>
        public void OpenGoodF11(Goods goods)
        {
            // Only the three 简易 fund sorts on exchange 81 have an F11 page, which opens under
            // WebSiteType.USF11; every other instrument gets the not-provided message.
            string page = "";
            if (goods.ExchangeCode == "81")
            {
                if (goods.Sort == GoodsType.简易股票型基金 || goods.Sort == GoodsType.简易指数型基金 || goods.Sort == GoodsType.简易债券型基金)
                {
                    page = string.Format("/ForClient/F10/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}", goods.GoodsCode, goods.ExchangeCode, 1);

                    this.ShowMdi(InfoManager.OpenSubSite(WebSiteType.USF11, page));
                    return;
                }
            }
            MessageDialog.Show(this, "暂时未提供" + goods.GoodsCode + goods.Name + "F11的相关资料", "提示");
        }



        /// <summary>
        /// 显示公式
        /// </summary>
        private void barButtonItem32_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The main form's window handle is passed to the formula window as an Int32 through
            // IntPtr.ToInt32.
            QuoteChartManager.ShowFormula(this.Handle.ToInt32());
        }


        private void Drawing_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Tag holds the drawing tool's int code; items without a Tag, or an active child that
            // is not a quote view, are ignored.
            if (e.Item.Tag != null && ActiveMdiChild is IQuoteViewOperate)
            {
                IQuoteViewOperate quoteView = (IQuoteViewOperate)ActiveMdiChild;
                quoteView.DrawLine((int)e.Item.Tag);
            }
        }

        private void barButtonItem33_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        private void btnF10_ItemClick(object sender, ItemClickEventArgs e)
        {
            // F10 and F11 need a current main instrument, so with none set the buttons do nothing,
            // which also keeps null from reaching OpenGoodF10 and OpenGoodF11.
            QuoteGoods goods = QuoteGoodsManager.MainGoods;
            if (null != goods)
            {
                OpenGoodF10(goods);
            }
        }
        private void btnF11_ItemClick(object sender, ItemClickEventArgs e)
        {
            QuoteGoods goods = QuoteGoodsManager.MainGoods;
            if (null != goods)
            {
                OpenGoodF11(goods);
            }
        }

        private void btnExportDate_ItemClick(object sender, ItemClickEventArgs e)
        {
            // ExportQuoteManager supplies the export form, which is shown modally and then closed
            // after ShowDialog returns.
            ExportQuoteFrom frm = ExportQuoteManager.OpenExportData();
            frm.ShowDialog(this);
            frm.Close();
        }

        private void miUserPlateSetup_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The custom plate dialog is opened with the main form as its owner.
            UserManager.ShowCustomPlateDialog(this);
        }

        /// <summary>
        /// 静态指标设置
        /// </summary>
        private void miStaticIndexSetup_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The list file path joins two settings with Path.Combine; for example, a ConfigDir of
            // Config and a file name of list.xml give Config\list.xml on Windows.
            string listPath = Path.Combine(Properties.Settings.Default.ConfigDir, Properties.Settings.Default.StaticIndexListFileName);
            UserManager.ShowCustomStaticIndexDialog(this, listPath);
        }

        private void quoteStaticBar1_ItemDoubleClick(object sender, EventArgs e)
        {
            // A double-click with no selected item is ignored; otherwise the selected goods is
            // opened through QuoteGoodsManager, the same manager that supplies MainGoods to the
            // handlers above.
            if (quoteStaticBar1.SelectedItem != null)
            {
                QuoteGoods goods = quoteStaticBar1.SelectedItem;
                QuoteGoodsManager.Open(goods);
            }
        }
    }
}
