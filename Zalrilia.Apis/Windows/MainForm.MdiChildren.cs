/*
 * Opens and wires the main window's MDI child forms. Most child forms come from manager factories
 * and go through ShowMdi. ShowMdi hooks this window's handlers onto each interface the form
 * implements, makes the form an MDI child and shows it. Those handlers then open further children,
 * such as trade details, relevance views, web sub-sites, quote lists and data tools, through
 * ShowMdi again. Web and first-page function requests are routed by key, and most keys are gated
 * on a module-permission string. The current main goods in QuoteGoodsManager supplies the goods
 * for the relevance and F10 requests.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Helpers;

using Zalrilia.Apis.Cache;
using Zalrilia.Apis.Management;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Information;
using Zalrilia.Apis.TradeDetail;
using Zalrilia.Apis.PlusView;
using Zalrilia.Apis.RollingQuote;
using Zalrilia.Apis.QuoteList;
using Zalrilia.Apis.QuoteView;
using Zalrilia.Apis.QuoteRelevance;
using Zalrilia.Apis.QuoteDataOperate;
using Zalrilia.Apis.MultinomialCycView;
using Zalrilia.Apis.Windows;
using Zalrilia.Apis.Windows.Operate;

namespace Zalrilia.Apis.Windows
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Wires a child form into the main window and shows it as an MDI child; each handler below
        /// that opens another window ends up here, so every child gets the same event wiring and
        /// closing rule.
        /// </summary>
        private void ShowMdi(Form form)
        {
            // Factory calls such as InfoManager.OpenSubSite are passed in directly, so a null
            // result is simply ignored and nothing is shown.
            if (form == null)
            {
                return;
            }

            // Each handler is removed before it is added because the same form instance can come
            // back through ShowMdi; removing a delegate with the same target and method first
            // keeps it subscribed exactly once, so one event never fires the handler twice.
            if (form is IWebNavigate)
            {
                IWebNavigate win = (IWebNavigate)form;
                win.Navigated -= new EventHandler(info_Navigated);
                win.Navigated += new EventHandler(info_Navigated);
                win.WebSiteKeyPressArg -= new EventHandler<WebSiteKeyPress>(info_WebSiteKeyPressArg);
                win.WebSiteKeyPressArg += new EventHandler<WebSiteKeyPress>(info_WebSiteKeyPressArg);
            }
            // The interface checks are independent ifs, not else-ifs, so a form that implements
            // several of these interfaces gets the handlers of every matching block.
            if (form is IWebNavigateFistPage)
            {
                IWebNavigateFistPage win = (IWebNavigateFistPage)form;
                win.Navigated -= new EventHandler(info_NavigatedFistPage);
                win.Navigated += new EventHandler(info_NavigatedFistPage);
                win.FunctionEnter -= new EventHandler<FunctionExcuteArgs>(info_FunctionEnter);
                win.FunctionEnter += new EventHandler<FunctionExcuteArgs>(info_FunctionEnter);
            }
            if (form is IQuoteViewOperate)
            {
                IQuoteViewOperate quoteView = (IQuoteViewOperate)form;
                quoteView.OnChangeMenuStatus -= new EventHandler(info_OnChangeMenuStatus);
                quoteView.OnChangeMenuStatus += new EventHandler(info_OnChangeMenuStatus);
                quoteView.TradeDetailOpen -= new EventHandler<Apis.CommonControl.TradeDetailEventArgs>(info_TradeDetailOpen);
                quoteView.TradeDetailOpen += new EventHandler<Apis.CommonControl.TradeDetailEventArgs>(info_TradeDetailOpen);
                quoteView.OpenRelevanceExpress -= new EventHandler(info_OpenRelevanceExpress);
                quoteView.OpenRelevanceExpress += new EventHandler(info_OpenRelevanceExpress);
                quoteView.OpenDrawTool -= new EventHandler(info_OpenDrawTool);
                quoteView.OpenDrawTool += new EventHandler(info_OpenDrawTool);
                quoteView.OpenGoodsF10 -= new EventHandler(info_OpenGoodsF10);
                quoteView.OpenGoodsF10 += new EventHandler(info_OpenGoodsF10);
                quoteView.CycChange -= new EventHandler(info_CycChange);
                quoteView.CycChange += new EventHandler(info_CycChange);
            }
            if (form is IQuoteListOperate)
            {
                IQuoteListOperate ilOp = (IQuoteListOperate)form;
                ilOp.OpenRelevanceExpress -= new EventHandler(ilOp_OpenRelevanceExpress);
                ilOp.OpenRelevanceExpress += new EventHandler(ilOp_OpenRelevanceExpress);
            }
            if (form is IAHViewOperate)
            {
                IAHViewOperate ahView = (IAHViewOperate)form;
                ahView.TradeDetailOpen -= new EventHandler<Apis.CommonControl.TradeDetailEventArgs>(ahView_TradeDetailOpen);
                ahView.TradeDetailOpen += new EventHandler<Apis.CommonControl.TradeDetailEventArgs>(ahView_TradeDetailOpen);
            }
            // Runs after the quote-view events are hooked and before the form is shown, so the
            // operate state is reset for a quote view as it is brought up.
            if (form is IQuoteViewOperate)
            {
                ResetCurrentPageOperate();
            }
            // Every child gets the closing guard, which stops the user from closing the last
            // remaining MDI child.
            form.FormClosing -= new FormClosingEventHandler(form_FormClosing);
            form.FormClosing += new FormClosingEventHandler(form_FormClosing);
            // MdiParent must be set before Show so the form opens inside this window instead of as
            // a separate top-level window; Activate then brings it to the front even when it was
            // already open.
            form.MdiParent = this;
            form.Show();
            form.Activate();
        }

        /// <summary>
        /// 核心版 - 金融第一站 - 点击代码时，跳转到第一站产品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void info_WebSiteKeyPressArg(object sender, WebSiteKeyPress e)
        {
            // Only the three site types below react to a code click; any other CurrentSiteType
            // falls out of the switch and nothing opens.
            switch (e.CurrentSiteType)
            {
                case WebSiteType.KCFGK:
                    {
                        // The goods is cast to Goods so its Sort can be read; only goods whose
                        // Sort is GoodsType.Stock open this page.
                        if ( (null != e.Goods) && (((Goods)e.Goods).Sort == GoodsType.Stock))
                        {
                            // Builds a site-relative page path whose query carries the goods code,
                            // its exchange code and a fixed IsFree value of 1;
                            // InfoManager.OpenSubSite turns it into a form for that site type.
                            string site = string.Format(@"ForClient/StockInfoA/F11/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}", e.Goods.GoodsCode, e.Goods.ExchangeCode, 1);
                            ShowMdi(InfoManager.OpenSubSite(WebSiteType.KCFGK, site));
                        }
                        break;
                    }
                case WebSiteType.KCFSJ:
                    {
                        // The exchange code is compared as the string "81", so this case and the
                        // next open only for goods whose ExchangeCode is exactly that text.
                        if ((null != e.Goods) && (e.Goods.ExchangeCode.Equals("81")))
                        {
                            string site = string.Format(@"ForClient/SmpileF10/SF10.aspx?TradeCode={0}&exchange={1}&IsFree={2}", e.Goods.GoodsCode, e.Goods.ExchangeCode, 1);
                            ShowMdi(InfoManager.OpenSubSite(WebSiteType.KCFSJ, site));
                        }
                        break;
                    }
                case WebSiteType.KCFSJZX:
                    {
                        if ((null != e.Goods) && (e.Goods.ExchangeCode.Equals("81")))
                        {
                            string site = string.Format(@"ForClient/F10/CPTS.aspx?TradeCode={0}&exchange={1}&IsFree={2}", e.Goods.GoodsCode, e.Goods.ExchangeCode, 1);
                            ShowMdi(InfoManager.OpenSubSite(WebSiteType.KCFSJZX, site));
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Opens the trade-detail window for the goods and detail type carried in the event; it
        /// does the same as info_TradeDetailOpen but is hooked onto the IAHViewOperate forms.
        /// </summary>
        private void ahView_TradeDetailOpen(object sender, Apis.CommonControl.TradeDetailEventArgs e)
        {
            ShowMdi(TradeDetailManager.OpenTradeDetail(e.Goods, e.Type));
        }

        private void info_FunctionEnter(object sender, FunctionExcuteArgs e)
        {
            // The function key is read from the URL the first-page view reports.
            string args = e.UrlSite;

            // The key is the text between the first and second '?'. For example "home.aspx?f10"
            // splits into "home.aspx" and "f10", so the key is "f10"; "a?b?c" gives "b"; a URL
            // with no '?' opens nothing.
            if (args.Split('?').Length > 1)
            {
                string functionKey = args.Split('?')[1];
                // Keys with no matching case are ignored silently, with no message.
                switch (functionKey)
                {
                    case "sjzx_af10":
                        // Each gated case looks for its module code followed by a comma in the
                        // permission string; the trailing comma stops a code from matching a
                        // longer code that merely starts with it. Without the permission, a
                        // message dialog is shown instead of opening the site.
                        if (PremissionHelper.ModulePremission.Contains("027003,"))
                            OpenWebSit(WebSiteType.KCFGK);
                        else
                            MessageDialog.Show("您没有此功能查看权限！");
                        break;
                    case "f10":
                        if (PremissionHelper.ModulePremission.Contains("027007,"))
                            OpenWebSit(WebSiteType.KCFSJ);
                        else
                            MessageDialog.Show("您没有此功能查看权限！");
                        break;
                    case "sjzx_hkf11":
                        if (PremissionHelper.ModulePremission.Contains("027006,"))
                            OpenWebSit(WebSiteType.KCFSJZX);
                        else
                            MessageDialog.Show("您没有此功能查看权限！");
                        break;
                    case "sjzx_hksjzx":
                        if (PremissionHelper.ModulePremission.Contains("027004,"))
                            OpenWebSit(WebSiteType.KCFVIP);
                        else
                            MessageDialog.Show("您没有此功能查看权限！");
                        break;
                    case "sjzx_hkpj":
                        if (PremissionHelper.ModulePremission.Contains("027005,"))
                            OpenWebSit(WebSiteType.KCFK);
                        else
                            MessageDialog.Show("您没有此功能查看权限！");
                        break;
                    case "sjzx_apj":
                        if (PremissionHelper.ModulePremission.Contains("027002,"))
                            OpenWebSit(WebSiteType.KCFYL);
                        else
                            MessageDialog.Show("您没有此功能查看权限！");
                        break;
                    case "sjzx_asjzx":
                        if (PremissionHelper.ModulePremission.Contains("027001,"))
                            OpenWebSit(WebSiteType.KCFQH);
                        else
                            MessageDialog.Show("您没有此功能查看权限！");
                        break;
                    case "sjgj_ysss":
                        if (PremissionHelper.ModulePremission.Contains("030003,"))
                        {
                            // The data-tool cases open native forms from DataOperateManager
                            // through ShowMdi rather than a web site, after the same permission
                            // check.
                            QueryDerivativesStockFrom derivativesForm = Zalrilia.Apis.QuoteDataOperate.DataOperateManager.OpenQueryDerivativesStock();
                            ShowMdi(derivativesForm);
                        }
                        else
                            MessageDialog.Show("您没有此功能查看权限！");
                        break;
                    case "sjgj_tjsg":
                        if (PremissionHelper.ModulePremission.Contains("030001,"))
                        {
                            ConditionSelecedStockFrom conditionForm = Zalrilia.Apis.QuoteDataOperate.DataOperateManager.OpenConditSelecedStock();
                            ShowMdi(conditionForm);
                        }
                        else
                            MessageDialog.Show("您没有此功能查看权限！");
                        break;
                    case "sjgj_nxss":
                        if (PremissionHelper.ModulePremission.Contains("030002,"))
                        {
                            QueryCBBCFrom cbbcForm = Zalrilia.Apis.QuoteDataOperate.DataOperateManager.OpenQueryCBBC();
                            ShowMdi(cbbcForm);
                        }
                        else
                            MessageDialog.Show("您没有此功能查看权限！");
                        break;
                    case "jjzb_zbzl":
                        if (PremissionHelper.ModulePremission.Contains("028001,"))
                            OpenWebSit(WebSiteType.KCFZBZL);
                        else
                            MessageDialog.Show("您没有此功能查看权限！");
                        break;
                    case "jjzb_dgzbdb":
                        // These two economy-index cases open a form from
                        // InfoManager.OpenEconomyIndex for the given site type, where the
                        // neighbouring cases call OpenWebSit.
                        if (PremissionHelper.ModulePremission.Contains("028003,"))
                            ShowMdi(InfoManager.OpenEconomyIndex(WebSiteType.KCFDGZBDB));
                        else
                            MessageDialog.Show("您没有此功能查看权限！");
                        break;
                    case "jjzb_dgzb":
                        if (PremissionHelper.ModulePremission.Contains("028002,"))
                            ShowMdi(InfoManager.OpenEconomyIndex(WebSiteType.KCFDGZB));
                        else
                            MessageDialog.Show("您没有此功能查看权限！");
                        break;
                    case "jjzb_zbpl":
                        if (PremissionHelper.ModulePremission.Contains("028004,"))
                            OpenWebSit(WebSiteType.KCFZBPL);
                        else
                            MessageDialog.Show("您没有此功能查看权限！");
                        break;
                    case "cjxw_jr":
                        // This news entry has no permission check and opens for every user.
                        ShowMdi(InfoManager.OpenTodayRead());
                        break;
                    case "cjxw_gg":
                        if (PremissionHelper.ModulePremission.Contains("026003,"))
                            OpenWebSit(WebSiteType.KCFGG);
                        else
                            MessageDialog.Show("您没有此功能查看权限！");
                        break;
                    case "cjxw_hj":
                        if (PremissionHelper.ModulePremission.Contains("026004,"))
                            OpenWebSit(WebSiteType.KCFHJ);
                        else
                            MessageDialog.Show("您没有此功能查看权限！");
                        break;
                    case "cjxw_cj":
                        if (PremissionHelper.ModulePremission.Contains("026001,"))
                            OpenWebSit(WebSiteType.KCFCJ);
                        else
                            MessageDialog.Show("您没有此功能查看权限！");
                        break;
                    case "cjxw_wh":
                        if (PremissionHelper.ModulePremission.Contains("026005,"))
                            OpenWebSit(WebSiteType.KCFWH);
                        else
                            MessageDialog.Show("您没有此功能查看权限！");
                        break;
                    case "cjxw_qh":
                        if (PremissionHelper.ModulePremission.Contains("026006,"))
                            OpenWebSit(WebSiteType.KCFQHXW);
                        else
                            MessageDialog.Show("您没有此功能查看权限！");
                        break;
                    case "cjxw_agxw":
                        if (PremissionHelper.ModulePremission.Contains("026002,"))
                            OpenWebSit(WebSiteType.KCFJJ);
                        else
                            MessageDialog.Show("您没有此功能查看权限！");
                        break;
                    case "hqbj_qqzs":
                        {
                            // The quote-list cases pass a window title and a filter condition to
                            // QuoteListEntry; none of the hqbj cases check permissions except
                            // hqbj_ahbj.
                            string goodsTitle = "全球指数";
                            // The condition is a text filter expression of Exchange/Sort pairs
                            // joined with Or; each pair is parenthesised so And binds within its
                            // own pair.
                            string convition = "( Exchange='17' And Sort='13' )  Or " +
                        "( Exchange='18' And Sort='13' )  Or " +
                        "( Exchange='50' And Sort='13' )  Or " +
                        "( Exchange='51' And Sort='13' )  Or " +
                        "( Exchange='52' And Sort='13' )  Or " +
                        "( Exchange='53' And Sort='13' )  Or " +
                        "( Exchange='54' And Sort='13' )  Or " +
                        "( Exchange='55' And Sort='13' )  Or " +
                        "( Exchange='56' And Sort='13' )  Or " +
                        "( Exchange='69' And Sort='13' )  Or " +
                        "( Exchange='81' And Sort='13' )  Or " +
                        "( Exchange='86' And Sort='13' )  Or " +
                        "( Exchange='100' And Sort='13' )";
                            QuoteListEntry(goodsTitle, convition);
                        }
                        break;
                    case "hqbj_ahbj":
                        if (PremissionHelper.ModulePremission.Contains("021003,"))
                        {
                            // The A/H comparison window is the one hqbj entry gated by a module
                            // code, and it is opened as a form from PlusManager rather than as a
                            // quote list.
                            AHStockBalanceFrom fr = PlusManager.OpenAHStockFrom();
                            ShowMdi(fr);
                        }
                        else
                            MessageDialog.Show("您没有此功能查看权限！");
                        break;
                    case "hqbj_hkgp":
                        {
                            string goodsTitle = "香港股票";
                            // Two Sort values under the same exchange are combined with Or, so
                            // both kinds of goods appear in one list.
                            string convition = "( Exchange='81' And Sort='10' )  Or ( Exchange='81' And Sort='11' )";
                            QuoteListEntry(goodsTitle, convition);
                        }
                        break;
                    case "hqbj_hkcyb":
                        {
                            string goodsTitle = "香港创业";
                            string convition = "( Exchange='81' And Sort='11')";
                            QuoteListEntry(goodsTitle, convition);
                        }
                        break;
                    case "hqbj_hkgqg":
                        {
                            string goodsTitle = "国企成份";
                            // This list filters on the IndexCode field instead of Exchange and
                            // Sort.
                            string convition = "IndexCode='hscei'";
                            QuoteListEntry(goodsTitle, convition);
                        }
                        break;
                    case "hqbj_hkhcg":
                        {
                            string goodsTitle = "香港红筹";
                            // The outer parentheses around the two Or alternatives make the Sort2
                            // test apply to both of them; without them And would bind only to the
                            // second pair.
                            string convition = "(( Exchange='81' And Sort='10')  Or ( Exchange='81' And Sort='11')) And Sort2='2'";
                            QuoteListEntry(goodsTitle, convition);
                        }
                        break;
                    case "hqbj_hkys":
                        {
                            string goodsTitle = "港衍生证";
                            string convition = "( Exchange='81' And Sort='7')";
                            QuoteListEntry(goodsTitle, convition);
                        }
                        break;
                    case "hqbj_hknxz":
                        {
                            string goodsTitle = "港牛熊证";
                            string convition = "( Exchange='81' And Sort='18' )  Or ( Exchange='81' And Sort='19')";
                            QuoteListEntry(goodsTitle, convition);
                        }
                        break;
                    case "hqbj_hsag":
                        {
                            string goodsTitle = "沪深A股";
                            string convition = "( Exchange='17' And Sort='1')  Or " +
                        "( Exchange='17' And Sort='9')  Or " +
                        "( Exchange='17' And Sort='39') Or " +
                        "( Exchange='18' And Sort='1' )  Or " +
                        "( Exchange='18' And Sort='9' )  Or " +
                        "( Exchange='18' And Sort='39' )";
                            QuoteListEntry(goodsTitle, convition);
                        }
                        break;
                    case "hqbj_szzx":
                        {
                            string goodsTitle = "深证中小";
                            string convition = "( Exchange='18' And Sort='9')";
                            QuoteListEntry(goodsTitle, convition);
                        }
                        break;
                    case "hqbj_szcy":
                        {
                            string goodsTitle = "深证创业";
                            string convition = "( Exchange='18' And Sort='39')";
                            QuoteListEntry(goodsTitle, convition);
                        }
                        break;
                    case "hqbj_hsbg":
                        {
                            string goodsTitle = "沪深B股";
                            string convition = "( Exchange='17' And Sort='2' )  Or ( Exchange='18' And Sort='2' )";
                            QuoteListEntry(goodsTitle, convition);
                        }
                        break;
                    case "hqbj_zgjq":
                        {
                            string goodsTitle = "中国金期";
                            // Filtering on Exchange alone lists every goods of that exchange
                            // whatever its Sort.
                            string convition = "Exchange='47'";
                            QuoteListEntry(goodsTitle, convition);
                        }
                        break;
                    case "hqbj_zywh":
                        {
                            string goodsTitle = "主要外汇";
                            string convition = "( Exchange='100' And Sort='27' )  Or " +
                        "( Exchange='100' And Sort='28' )  Or " +
                        "( Exchange='100' And Sort='29' )";
                            QuoteListEntry(goodsTitle, convition);
                        }
                        break;
                    case "hqbj_wxqh":
                        {
                            string goodsTitle = "外汇期货";
                            string convition = "( Exchange='67' And Sort='26' )";
                            QuoteListEntry(goodsTitle, convition);
                        }
                        break;
                    case "hqbj_hjxh":
                        {
                            string goodsTitle = " 黄金现货";
                            string convition = "( Exchange='91' And Sort='23' )  Or ( Exchange='100' And Sort='23' )";
                            QuoteListEntry(goodsTitle, convition);
                        }
                        break;
                    case "hqbj_hjqh":
                        {
                            string goodsTitle = " 黄金期货";
                            string convition = "( Exchange='40' And Sort='32' )  Or " +
                        "( Exchange='66' And Sort='32' )  Or " +
                        "( Exchange='75' And Sort='32' )  Or " +
                        "( Exchange='92' And Sort='32' )";
                            QuoteListEntry(goodsTitle, convition);
                        }
                        break;
                    case "hqbj_shhj":
                        {
                            string goodsTitle = " 上海黄金";
                            string convition = "( Exchange='91' And Sort='23' )";
                            QuoteListEntry(goodsTitle, convition);
                        }
                        break;
                    case "hqbj_shqh":
                        {
                            string goodsTitle = " 上海期货";
                            string convition = "Exchange='40'";
                            QuoteListEntry(goodsTitle, convition);
                        }
                        break;
                    case "hqbj_dlsp":
                        {
                            string goodsTitle = " 大连商品";
                            string convition = " Exchange='36'";
                            QuoteListEntry(goodsTitle, convition);
                        }
                        break;
                    case "hqbj_zzsp":
                        {
                            string goodsTitle = " 郑州商品";
                            string convition = "Exchange='35'";
                            QuoteListEntry(goodsTitle, convition);
                        }
                        break;
                    case "hqbj_gjjs":
                        {
                            string goodsTitle = " COMEX 金属";
                            string convition = "( Exchange='66' And Sort='21' )";
                            QuoteListEntry(goodsTitle, convition);
                        }
                        break;
                    case "hqbj_gjyy":
                        {
                            string goodsTitle = " TOCOM 能源";
                            string convition = "( Exchange='92' And Sort='22' )";
                            QuoteListEntry(goodsTitle, convition);
                        }
                        break;
                    case "sjgj_gnsjtq":
                        if (PremissionHelper.ModulePremission.Contains("030016,"))
                        {
                            // The two data-extraction cases share QuoteDataDistillFrom but come
                            // from different DataOperateManager factories and need different
                            // module codes.
                            QuoteDataDistillFrom distillForm = DataOperateManager.OpenDomesticDataDistill();
                            ShowMdi(distillForm);
                        }
                        else
                            MessageDialog.Show("您没有此功能查看权限！");
                        break;
                    case "sjgj_hksjtq":
                        if (PremissionHelper.ModulePremission.Contains("030017,"))
                        {
                            QuoteDataDistillFrom distillForm = DataOperateManager.OpenHKStockDataDistill();
                            ShowMdi(distillForm);
                        }
                        else
                            MessageDialog.Show("您没有此功能查看权限！");
                        break;
                    case "hqbj_hzqh":
                        {
                            // This entry sits after the data-tool cases but works like the other
                            // quote lists, with a single Exchange/Sort pair and no permission
                            // check.
                            string goodsTitle = "恒指期货";
                            string convition = "( Exchange='70' And Sort='25' )";
                            QuoteListEntry(goodsTitle, convition);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Closing guard attached to every child in ShowMdi; it keeps at least one MDI child open
        /// while the user closes windows.
        /// </summary>
        private void form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The count still includes the closing form, so with one child open Length is 1 and
            // the close is cancelled; with two open it goes ahead. Closes for any reason other
            // than UserClosing, such as the main window shutting down, are not cancelled.
            if (MdiChildren.Length <= 1 && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
        }

        private void info_CycChange(object sender, EventArgs e)
        {
            // The cycle menu is rebuilt for the active child rather than the sender; when the
            // active child is not a quote view nothing changes.
            IQuoteViewOperate view = ActiveMdiChild as IQuoteViewOperate;
            if (view != null)
            {
                InitCycMenu(view);
            }
        }

        private void ilOp_OpenRelevanceExpress(object sender, EventArgs e)
        {
            // The relevance view is opened for QuoteGoodsManager.MainGoods, not for anything in
            // the event arguments, and nothing opens when there is no main goods.
            if (QuoteGoodsManager.MainGoods != null)
            {
                ShowMdi(RelevanceManager.Open(QuoteGoodsManager.MainGoods));
            }

        }

        /// <summary>
        /// Same behaviour as ilOp_OpenRelevanceExpress, hooked onto quote-view forms instead of
        /// quote-list forms.
        /// </summary>
        private void info_OpenRelevanceExpress(object sender, EventArgs e)
        {
            if (QuoteGoodsManager.MainGoods != null)
            {
                ShowMdi(RelevanceManager.Open(QuoteGoodsManager.MainGoods));
            }
        }

        private void info_OpenGoodsF10(object sender, EventArgs e)
        {
            // F10 data opens for the current main goods; with none set the request is dropped.
            QuoteGoods goods = QuoteGoodsManager.MainGoods;
            if (goods == null)
            {
                return;
            }
            OpenGoodF10(goods);
        }

        private void info_OpenDrawTool(object sender, EventArgs e)
        {
            // When the drawing toolbar is already visible it is left untouched, so a dock position
            // the user has changed is not reset.
            if (barDrawLine.Visible)
            {
                return;
            }
            // The check item is set together with the toolbar so the menu state matches what is
            // shown.
            bckLine.Checked = true;
            barDrawLine.Visible = true;
            // The toolbar is docked where the quote-view options say each time it is reopened.
            barDrawLine.DockStyle = ApplicationOptions.Default.QuoteView.DrawLineDockStyle;
        }

        /// <summary>
        /// Opens the trade-detail window for the goods and type in the event arguments and shows it
        /// through ShowMdi, which also wires its events.
        /// </summary>
        private void info_TradeDetailOpen(object sender, Apis.CommonControl.TradeDetailEventArgs e)
        {
            ShowMdi(TradeDetailManager.OpenTradeDetail(e.Goods, e.Type));
        }

        /// <summary>
        /// Runs once the main window is first shown: fills in the user name, initialises the goods
        /// manager, then takes one of two start-up paths depending on the cache.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            miUserName.Caption = Zalrilia.Apis.Users.UserManager.Users.Selected.UserName;
            // QuoteGoodsManager is initialised before either branch, since both the module set-up
            // and the operate-state reset come after it.
            QuoteGoodsManager.Init();
            // With the cache ready, the modules are initialised directly.
            if (CacheManager.Cached)
            {
                InitModule();
            }
            else
            {
                // Otherwise the last cache is recorded as the current one and the operate state is
                // reset from it.
                m_CurrentCache = CacheManager.LastCache;
                ResetOperateState();
            }
            NominalAboutBox abox = ApplicationParamater.NominalInfo.AboutBox;
            // The about-box menu caption is replaced only when an about box is configured, enabled
            // and has non-empty menu text; otherwise the designer caption stays.
            if (abox != null && abox.Enabled && !string.IsNullOrEmpty(abox.MenuItemText))
            {
                barButtonItem29.Caption = abox.MenuItemText;
            }
        }

    }
}
