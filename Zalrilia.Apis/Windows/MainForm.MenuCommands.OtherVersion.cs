/*
 * Handles the main form's menu commands: each ItemClick handler turns a menu choice into an MDI
 * child window, a modal dialog or a change to the active quote view. Page commands go through
 * OpenWebSit, OpenGoodF10 and OpenGoodF11. These build a relative page URL with query values and
 * pass it to InfoManager.OpenSubSite, and ShowMdi shows the form that comes back. Quote and trade
 * commands act on QuoteGoodsManager.MainGoods, the goods shared across the program. When that is
 * null, several handlers fall back to the first row of the cached goods table filtered by Sort=1
 * and ordered by seccode. Chart view handlers act only when the active MDI child implements
 * IQuoteViewOperate, and info_OnChangeMenuStatus keeps the cycle menu items in step with that
 * child's current cycle.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Information;
using Zalrilia.Apis.Management;
using Zalrilia.Apis.Properties;
using Zalrilia.Apis.QuoteView;
using Zalrilia.Apis.TradeDetail;
using Zalrilia.Apis.Users;

namespace Zalrilia.Apis.Windows
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Opens the password edit dialog modally. A form shown with ShowDialog is not disposed
        /// when it closes, so it is disposed here after the dialog returns, unless it is already
        /// disposed.
        /// </summary>
        private void barButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
        {
            PasswordEditForm frm = new PasswordEditForm(); ;
            frm.ShowDialog();
            if (!frm.IsDisposed)
            {
                frm.Dispose();
            }
        }

        /// <summary>
        /// This handler and the news, trend, F9, F10 and F11 handlers below it each pass one
        /// WebSiteType to OpenWebSit, which chooses the page URL.
        /// </summary>
        private void barButtonItem13_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenWebSit(WebSiteType.NewsFinancial);
        }

        private void barButtonItem5_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenWebSit(WebSiteType.NewsAShare);
        }

        private void barButtonItem14_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenWebSit(WebSiteType.NewsHShare);
        }

        private void barButtonItem15_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenWebSit(WebSiteType.NewsGold);
        }

        private void barButtonItem16_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenWebSit(WebSiteType.NewsForeign);
        }

        private void barButtonItem17_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenWebSit(WebSiteType.NewsFutures);
        }

        private void btnNewColligate_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenWebSit(WebSiteType.NewColligate);
        }

        private void barButtonItem18_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenWebSit(WebSiteType.Trend);
        }

        private void barButtonItem20_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenWebSit(WebSiteType.F9Overall);
        }

        private void barButtonItem21_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenWebSit(WebSiteType.F9Rate);
        }

        private void barButtonItem19_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenWebSit(WebSiteType.F9Event);
        }

        private void barButtonItem22_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenWebSit(WebSiteType.F10Overall);
        }

        private void barButtonItem23_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenWebSit(WebSiteType.F11Str);
        }

        private void barButtonItem24_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenWebSit(WebSiteType.F10Rate);
        }

        /// <summary>
        /// Maps a WebSiteType to a relative page URL and shows the form returned by
        /// InfoManager.OpenSubSite as an MDI child. Fixed pages use a constant URL. F9Overall,
        /// F10Overall and F11Str put a goods code and exchange into the query string, taken from
        /// the main goods when it qualifies and otherwise from the first matching cached goods row.
        /// Any type that reaches default does nothing.
        /// </summary>
        private void OpenWebSit(WebSiteType websitType)
        {
            // goods and url are shared by every case. url starts empty so the goods-based cases
            // can test afterwards whether one of their branches set it.
            QuoteGoods goods = null;
            string url = "";
            switch (websitType)
            {
                case WebSiteType.NewsAShare:
                    url = "ForClient/MoreListNews.aspx?TradeCode=A股新闻&exchange=&webType=最新&type=";
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.NewsAShare, url));
                    break;
                case WebSiteType.NewsFinancial:
                    url = "ForClient/MoreListNews.aspx?TradeCode=财经新闻&exchange=";
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.NewsFinancial, url));
                    break;
                case WebSiteType.NewsHShare:
                    url = "/ForClient/MoreListNews.aspx?TradeCode=港股新闻&exchange=";
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.NewsHShare, url));
                    break;
                case WebSiteType.NewsGold:
                    url = "/ForClient/MoreListNews.aspx?TradeCode=黄金新闻&exchange=";
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.NewsGold, url));
                    break;
                case WebSiteType.NewsFutures:
                    url = "/ForClient/MoreListNews.aspx?TradeCode=期货新闻&type=0";
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.NewsFutures, url));
                    break;
                case WebSiteType.NewsForeign:
                    url = "/ForClient/MoreListNews.aspx?TradeCode=外汇新闻&exchange=";
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.NewsForeign, url));
                    break;
                case WebSiteType.Trend:
                    url = "ForClient/StockInfoA/Center/ComEventSS.aspx?isFree=1";
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.Trend, url));
                    break;
                case WebSiteType.F9Overall:
                    // The main goods is used directly only when its Sort is GoodsType.A. Otherwise
                    // the first cached row with Sort=1 is used, and the ascending seccode order
                    // makes that the lowest code.
                    goods = QuoteGoodsManager.MainGoods;
                    if (goods != null)
                    {
                        if (goods.Sort == GoodsType.A)
                        {
                            url = string.Format("ForClient/StockInfoA/F11/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}",
                            goods.GoodsCode, goods.ExchangeCode, 1);
                        }
                        else
                        {
                            // Column 0 of a cached goods row fills exchange and column 1 fills
                            // TradeCode, so the format arguments come in reverse column order. For
                            // example, a first row with column 0 = "X" and column 1 = "Y" gives
                            // TradeCode=Y&exchange=X&IsFree=1.
                            DataRow[] rows = Caches.Select(MemoryCacheType.GoodsInfo, "Sort=1", "seccode asc");
                            if (rows.Length > 0)
                            {
                                url = string.Format("ForClient/StockInfoA/F11/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}",
                                    rows[0].ItemArray[1].ToString(), rows[0].ItemArray[0].ToString(), 1);
                            }
                            else
                            {
                                // When no cached row has Sort=1, fixed literal values are written
                                // into the query as the trade code and exchange.
                                url = string.Format("ForClient/StockInfoA/F11/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}",
                                    "000001", "18", 1);
                            }
                        }
                    }
                    else
                    {
                        // With no main goods set, the same cached-row lookup and literal fallback
                        // as above build the URL.
                        DataRow[] rows = Caches.Select(MemoryCacheType.GoodsInfo, "Sort=1", "seccode asc");
                        if (rows.Length > 0)
                        {
                            url = string.Format("ForClient/StockInfoA/F11/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}",
                                    rows[0].ItemArray[1].ToString(), rows[0].ItemArray[0].ToString(), 1);
                        }
                        else
                        {
                            url = string.Format("ForClient/StockInfoA/F11/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}",
                            "000001", "18", 1);
                        }
                    }
                    if (!string.IsNullOrEmpty(url))
                    {
                        ShowMdi(InfoManager.OpenSubSite(WebSiteType.F9Overall, url));
                    }
                    else
                    {
                        MessageDialog.Show(this, "您没有访问权限！");
                    }
                    break;
                case WebSiteType.F9Rate:
                    url = "ForClient/StockInfoA/Rating.aspx?IsFree=1";
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.F9Rate, url));
                    break;
                case WebSiteType.F9Event:
                    url = string.Format("ForClient/DataCenter/ComEvent.aspx?IsFree={0}", 1);
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.F9Event, url));
                    break;
                case WebSiteType.F10Overall:
                    // Follows the same pattern as F9Overall, with three differences. The main
                    // goods qualifies by exchange code "81" rather than by sort. The cache filter
                    // is Exchange=81. With no matching row, the page opens with no query string.
                    goods = QuoteGoodsManager.MainGoods;
                    if (goods != null)
                    {
                        if (goods.ExchangeCode == "81")
                        {
                            url = string.Format("ForClient/SmpileF10/SF10.aspx?TradeCode={0}&exchange={1}&IsFree={2}",
                            goods.GoodsCode, goods.ExchangeCode, 1);
                        }
                        else
                        {
                            DataRow[] rows = Caches.Select(MemoryCacheType.GoodsInfo, "Exchange=81", "SecCode asc");
                            if (rows.Length > 0)
                            {
                                url = string.Format("ForClient/SmpileF10/SF10.aspx?TradeCode={0}&exchange={1}&IsFree={2}",
                                    rows[0].ItemArray[1].ToString(), rows[0].ItemArray[0].ToString(), 1);
                            }
                            else
                            {
                                url = string.Format("ForClient/SmpileF10/SF10.aspx");
                            }
                        }
                    }
                    else
                    {
                        DataRow[] rows = Caches.Select(MemoryCacheType.GoodsInfo, "Exchange=81", "SecCode asc");
                        if (rows.Length > 0)
                        {
                            url = string.Format("ForClient/SmpileF10/SF10.aspx?TradeCode={0}&exchange={1}&IsFree={2}",
                                    rows[0].ItemArray[1].ToString(), rows[0].ItemArray[0].ToString(), 1);
                        }
                        else
                        {
                            url = string.Format("ForClient/SmpileF10/SF10.aspx");
                        }

                    }
                    if (!string.IsNullOrEmpty(url))
                    {
                        ShowMdi(InfoManager.OpenSubSite(WebSiteType.F10Overall, url));
                    }
                    else
                    {
                        MessageDialog.Show(this, "您没有访问权限！");
                    }
                    break;
                case WebSiteType.F11Str:
                    // Works like F10Overall except in one case. When the main goods is set but not
                    // on exchange "81", and no cached row has Exchange=81, url stays empty. The
                    // check below then shows the message dialog instead of opening a page. With no
                    // main goods and no matching row, the bare page is opened.
                    goods = QuoteGoodsManager.MainGoods;
                    if (goods != null)
                    {
                        if (goods.ExchangeCode == "81")
                        {
                            url = string.Format("ForClient/F10/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}",
                            goods.GoodsCode, goods.ExchangeCode, 1);
                        }
                        else
                        {
                            DataRow[] rows = Caches.Select(MemoryCacheType.GoodsInfo, "Exchange=81", "SecCode asc");
                            if (rows.Length > 0)
                            {
                                url = string.Format("ForClient/F10/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}",
                                    rows[0].ItemArray[1].ToString(), rows[0].ItemArray[0].ToString(), 1);
                            }
                        }
                    }
                    else
                    {
                        DataRow[] rows = Caches.Select(MemoryCacheType.GoodsInfo, "Exchange=81", "SecCode asc");
                        if (rows.Length > 0)
                        {
                            url = string.Format("ForClient/F10/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}",
                                rows[0].ItemArray[1].ToString(), rows[0].ItemArray[0].ToString(), 1);
                        }
                        else
                        {
                            url = string.Format("ForClient/F10/CPTS.aspx");
                        }

                    }
                    // An empty url can reach this check only through the case described above,
                    // where a main goods is set but no exchange "81" row is cached.
                    if (!string.IsNullOrEmpty(url))
                    {
                        ShowMdi(InfoManager.OpenSubSite(WebSiteType.F11Str, url));
                    }
                    else
                    {
                        MessageDialog.Show(this, "您没有访问权限！");
                    }
                    break;
                case WebSiteType.F10Rate:
                    url = "ForClient/DataCenter/Rating.aspx?IsFree=1";
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.F10Rate, url));
                    break;
                case WebSiteType.EconomyIndex:
                    url = "/ForClient/Economy/IndexCompare.aspx";
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.EconomyIndex, url));
                    break;
                case WebSiteType.EconomyData:
                    url = "/ForClient/Economy/EconomyDate.aspx";
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.EconomyData, url));
                    break;
                case WebSiteType.NewColligate:
                    // The query string carries the current user group code taken from
                    // PremissionHelper.
                    url = "/default.aspx?userGroup=" + PremissionHelper.UserGroupCode.ToString();
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.NewColligate, url));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The help, operating help and company site commands each show, as an MDI child, the form
        /// InfoManager returns. The company site address comes from
        /// ApplicationParamater.NominalInfo.
        /// </summary>
        private void barButtonItem35_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowMdi(InfoManager.OpenHelp());

        }

        private void barButtonItem30_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowMdi(InfoManager.OpenOperateHelp());

        }

        private void miCompanySite_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowMdi(InfoManager.OpenWebSite(ApplicationParamater.NominalInfo.WebSite));
        }

        /// <summary>
        /// Uses the OpenSubSite overload that takes only a URL, with no WebSiteType.
        /// </summary>
        private void barButtonItem31_ItemClick(object sender, ItemClickEventArgs e)
        {
            string url = "ForClient/Product/MiAnalyseIndex.aspx";
            ShowMdi(InfoManager.OpenSubSite(url));
        }

        private void miCheckUpdate_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Starts an update check through UpdateManager in UpdateMode.Invoke.
            UpdateManager.Update(UpdateMode.Invoke);
        }

        private void barButtonItem29_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The about box and system information forms are shown modally and disposed as soon as
            // ShowDialog returns, since closing a modal form does not dispose it.
            AboutBox box = new AboutBox();
            box.ShowDialog();
            box.Dispose();
        }

        private void barButtonItem4_ItemClick(object sender, ItemClickEventArgs e)
        {
            SystemInfoForm frm = new SystemInfoForm();
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// The three quote view commands differ only in the CycleType they pass to OpenQuoteView.
        /// </summary>
        private void barButtonItem6_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenQuoteView(CycleType.Minute1);
        }

        private void barButtonItem7_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenQuoteView(CycleType.DayK);
        }

        private void barButtonItem8_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenQuoteView(CycleType.TickK);
        }

        /// <summary>
        /// Opens a quote view in the given cycle for the main goods. With no main goods, it
        /// resolves the first cached Sort=1 row through QuoteCategoryManager.FindGoods. When no row
        /// matches, no window opens.
        /// </summary>
        private void OpenQuoteView(CycleType cyc)
        {
            if (QuoteGoodsManager.MainGoods != null)
            {
                QuoteGoods goods = QuoteGoodsManager.MainGoods;
                ShowMdi(QuoteViewManager.Open(goods, cyc, null, -1));
            }
            else
            {
                DataRow[] rows = Caches.Select(MemoryCacheType.GoodsInfo, "Sort=1", "seccode asc");
                if (rows.Length > 0)
                {
                    // FindGoods receives column 0 first and column 1 second, the same columns the
                    // page URLs use as exchange and trade code.
                    QuoteGoods goods = QuoteCategoryManager.FindGoods(rows[0].ItemArray[0].ToString(), rows[0].ItemArray[1].ToString());
                    ShowMdi(QuoteViewManager.Open(goods, cyc, null, -1));
                }
            }
        }

        /// <summary>
        /// Opens the technical trade detail for the main goods, or else for the goods of the first
        /// cached Sort=1 row. It returns without opening anything when no row matches or when
        /// FindGoods gives null.
        /// </summary>
        private void barButtonItem9_ItemClick(object sender, ItemClickEventArgs e)
        {
            QuoteGoods goods;
            if (QuoteGoodsManager.MainGoods != null)
            {
                goods = QuoteGoodsManager.MainGoods;
            }
            else
            {
                DataRow[] rows = Caches.Select(MemoryCacheType.GoodsInfo, "Sort=1", "seccode asc");
                if (rows.Length == 0)
                {
                    return;
                }
                goods = QuoteCategoryManager.FindGoods(rows[0].ItemArray[0].ToString(), rows[0].ItemArray[1].ToString());
            }
            if (goods != null)
            {
                ShowMdi(TradeDetailManager.OpenTradeDetail(goods, TradeDetailType.TechTrade));
            }
        }

        /// <summary>
        /// Opens the entrust trade detail, choosing the goods the same way as the technical trade
        /// handler above.
        /// </summary>
        private void barButtonItem10_ItemClick(object sender, ItemClickEventArgs e)
        {
            QuoteGoods goods;
            if (QuoteGoodsManager.MainGoods != null)
            {
                goods = QuoteGoodsManager.MainGoods;
            }
            else
            {
                DataRow[] rows = Caches.Select(MemoryCacheType.GoodsInfo, "Sort=1", "seccode asc");
                if (rows.Length == 0)
                {
                    return;
                }
                goods = QuoteCategoryManager.FindGoods(rows[0].ItemArray[0].ToString(), rows[0].ItemArray[1].ToString());
            }
            ShowMdi(TradeDetailManager.OpenTradeDetail(goods, TradeDetailType.Entrust));
        }

        /// <summary>
        /// 打开商品F10
        /// </summary>
        /// <param name="goods"></param>
        public void OpenGoodF10(Goods goods)
        {
            // Chooses an F10 page by exchange code and goods sort. The rules are tested in order
            // and the first match wins, and every page opens under WebSiteType.F9Overall. When no
            // rule matches, a message naming the goods code and name is shown.
            string url = "";
            if (goods.ExchangeCode == "81")
            {
                if (goods.Sort == GoodsType.XD || goods.Sort == GoodsType.XG || goods.Sort == GoodsType.XF)
                {
                    url = string.Format("ForClient/SmpileF10/SF10.aspx?TradeCode={0}&exchange={1}&IsFree={2}",
                        goods.GoodsCode, goods.ExchangeCode, 1);
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.F9Overall, url));
                    return;
                }
            }
            // Only goods that are on exchange "91" and also have sort DSX get the GoldF10 page.
            if (goods.ExchangeCode == "91" && goods.Sort == GoodsType.DSX)
            {
                url = string.Format("/ForClient/SmpileF10/GoldF10.aspx?TradeCode={0}&exchange={1}&IsFree={2}",
                                      goods.GoodsCode, goods.ExchangeCode, 1);
                ShowMdi(InfoManager.OpenSubSite(WebSiteType.F9Overall, url));
                return;
            }
            // This exchange "81" test has to come before the general warrant-sort test below;
            // otherwise QQWRT, QQW and QQS goods on "81" would open WRTF10 instead of WrtF10HK.
            // Example: exchange "81" with sort QQW fails the first two tests, matches here and
            // opens WrtF10HK.
            if (goods.ExchangeCode == "81")
            {
                if (goods.Sort == GoodsType.QQWRT || goods.Sort == GoodsType.QQW || goods.Sort == GoodsType.QQS)
                {
                    url = string.Format("/ForClient/SmpileF10/WrtF10HK.aspx?TradeCode={0}&exchange={1}&IsFree={2}",
                      goods.GoodsCode, goods.ExchangeCode, 1);
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.F9Overall, url));
                    return;
                }
            }
            // Goods with these sorts on any exchange other than "81" end up here.
            if (goods.Sort == GoodsType.QQWRT || goods.Sort == GoodsType.QQW || goods.Sort == GoodsType.QQS)
            {
                url = string.Format("/ForClient/SmpileF10/WRTF10.aspx?TradeCode={0}&exchange={1}&IsFree={2}",
                    goods.GoodsCode, goods.ExchangeCode, 1);
                ShowMdi(InfoManager.OpenSubSite(WebSiteType.F9Overall, url));
                return;
            }
            //A股
            if (goods.ExchangeCode == "17" || goods.ExchangeCode == "18")
            {
                // XD is also listed in the first test, but only for exchange "81". This branch
                // therefore sees XD goods only on exchanges "17" and "18".
                if (goods.Sort == GoodsType.A || goods.Sort == GoodsType.SHLBAG || goods.Sort == GoodsType.XD)
                {
                    url = string.Format("/ForClient/StockInfoA/F11/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}",
                                 goods.GoodsCode, goods.ExchangeCode, 1);
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.F9Overall, url));
                    return;
                }
            }
            // Reached when no rule above matched; the message text joins the goods code and name.
            MessageDialog.Show(this, "暂时未提供" + goods.GoodsCode + goods.Name + "F10的相关资料", "提示");
        }

        /// <summary>
        /// 打开商品F11
        /// </summary>
        /// <param name="goods"></param>
        public void OpenGoodF11(Goods goods)
        {
            // Only goods on exchange "81" with sort XD, XG or XF have an F11 page, opened under
            // WebSiteType.F11Str. All other goods get a message naming their code and name.
            string url = "";
            if (goods.ExchangeCode == "81")
            {
                if (goods.Sort == GoodsType.XD || goods.Sort == GoodsType.XG || goods.Sort == GoodsType.XF)
                {
                    url = string.Format("/ForClient/F10/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}",
                        goods.GoodsCode, goods.ExchangeCode, 1);
                    ShowMdi(InfoManager.OpenSubSite(WebSiteType.F11Str, url));
                    return;
                }
            }
            MessageDialog.Show(this, "暂时未提供" + goods.GoodsCode + goods.Name + "F11的相关资料", "提示");
        }

        private void barButtonItem32_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Passes the main form's window handle, converted to a 32-bit integer, to
            // QuoteChartManager.ShowFormula.
            QuoteChartManager.ShowFormula(this.Handle.ToInt32());
        }

        private void Drawing_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The menu item's Tag has to hold a boxed int, because the unboxing cast throws for
            // any other type. Items with no Tag are ignored, and so is any active child that is
            // not an IQuoteViewOperate.
            if (e.Item.Tag != null && (ActiveMdiChild is IQuoteViewOperate))
            {
                IQuoteViewOperate child = (IQuoteViewOperate)ActiveMdiChild;
                child.DrawLine((int)e.Item.Tag);
            }
        }

        private void barButtonItem33_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        private void btnF10_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The F10 and F11 buttons act only when a main goods is set. The QuoteGoods is passed
            // where OpenGoodF10 and OpenGoodF11 take a Goods.
            QuoteGoods _curGood = QuoteGoodsManager.MainGoods;
            if (_curGood != null)
            {
                OpenGoodF10(_curGood);
            }
        }

        private void btnF11_ItemClick(object sender, ItemClickEventArgs e)
        {
            QuoteGoods _curGood = QuoteGoodsManager.MainGoods;
            if (_curGood != null)
            {
                OpenGoodF11(_curGood);
            }
        }

        private void btnExportDate_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The export form is shown modally, owned by the main form, and closed once ShowDialog
            // returns.
            ExportQuote.ExportQuoteFrom frm = ExportQuote.ExportQuoteManager.OpenExportData();
            frm.ShowDialog(this);
            frm.Close();

        }

        private void miUserPlateSetup_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Shows the custom plate setup dialog, owned by the main form.
            UserManager.ShowCustomPlateDialog(this);
        }

        private void miStaticIndexSetup_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Builds the static index list path from the ConfigDir and StaticIndexListFileName
            // settings and hands it to the setup dialog.
            string fileName = Path.Combine(Settings.Default.ConfigDir, Settings.Default.StaticIndexListFileName);
            UserManager.ShowCustomStaticIndexDialog(this, fileName);
        }

        private void quoteStaticBar1_ItemDoubleClick(object sender, EventArgs e)
        {
            // SelectedItem can be null, for example when the double click lands on no goods;
            // nothing opens then.
            QuoteGoods goods = quoteStaticBar1.SelectedItem;
            if (goods != null)
            {
                QuoteGoodsManager.Open(goods);
            }

        }

        /// <summary>
        /// Brings the cycle menu items in line with the active quote view. If the active child is
        /// not an IQuoteViewOperate, every item keeps its previous visibility. barSubItem4 shows
        /// for every cycle except DayK and Minute1. bckLine shows only for TickK and DayK, and
        /// barDrawLine is visible only when bckLine is shown and checked. Example: TickK shows both
        /// barSubItem4 and bckLine.
        /// </summary>
        private void info_OnChangeMenuStatus(object sender, EventArgs e)
        {
            if (ActiveMdiChild is IQuoteViewOperate)
            {
                IQuoteViewOperate _child = ((IQuoteViewOperate)ActiveMdiChild);
                if (_child.CurrCycleType != CycleType.DayK && _child.CurrCycleType != CycleType.Minute1)
                {
                    barSubItem4.Visibility = BarItemVisibility.Always;
                }
                else
                {
                    barSubItem4.Visibility = BarItemVisibility.Never;
                }
                // VisuCycTool gets the current cycle after barSubItem4 is set and before the line
                // drawing items are set.
                VisuCycTool(_child.CurrCycleType);
                if (_child.CurrCycleType == CycleType.TickK || _child.CurrCycleType == CycleType.DayK)
                {
                    bckLine.Visibility = BarItemVisibility.Always;
                    if (bckLine.Checked)
                    {
                        barDrawLine.Visible = true;
                    }
                    else
                    {
                        barDrawLine.Visible = false;
                    }
                }
                else
                {
                    // For cycles other than TickK and DayK, the drawing bar is hidden whatever
                    // bckLine's checked state is.
                    barDrawLine.Visible = false;
                    bckLine.Visibility = BarItemVisibility.Never;
                }
            }
        }

        private void btnMinuteTikView_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Makes this button visible and sends the matching MenuItemMessage to the active quote
            // view. InitCycMenu runs afterwards, so it sees the child after its view has switched.
            // The K-line and line view handlers below do the same with their own button and
            // message.
            if (ActiveMdiChild is IQuoteViewOperate)
            {
                IQuoteViewOperate child = ((IQuoteViewOperate)ActiveMdiChild);
                btnMinuteTikView.Visibility = BarItemVisibility.Always;
                child.ChangeCycView(MenuItemMessage.unit);
                InitCycMenu(child);
            }
        }

        private void btnKLineView_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveMdiChild is IQuoteViewOperate)
            {
                IQuoteViewOperate child = ((IQuoteViewOperate)ActiveMdiChild);
                btnKLineView.Visibility = BarItemVisibility.Always;
                child.ChangeCycView(MenuItemMessage.hand);
                InitCycMenu(child);
            }
        }

        private void btnOnLineView_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveMdiChild is IQuoteViewOperate)
            {
                IQuoteViewOperate child = ((IQuoteViewOperate)ActiveMdiChild);
                btnOnLineView.Visibility = BarItemVisibility.Always;
                child.ChangeCycView(MenuItemMessage.line);
                InitCycMenu(child);

            }
        }
    }
}
