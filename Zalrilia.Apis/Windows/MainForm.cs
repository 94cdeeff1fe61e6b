/*
 * Part of the main window class that builds the permission-filtered quote menus, finishes start-up
 * when cache loading ends, and switches toolbars to match the active MDI child. Passive cache
 * progress events drive ResetOperateState; the End marker leads to FinishedCache and then
 * InitModule. InitModule does its one-time setup only while initPremission is false and then sets
 * it, so later calls only refresh caches, group config and user options. Market-detail cache rows
 * become menu buttons whose Description holds a filter built by ComboFilter, and clicking one
 * opens a quote list with that caption and filter. Toolbar visibility is recomputed from the
 * active child's interfaces whenever the tab, the web navigation or the toolbar option changes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Drawing;
using System.Data;
using System.Diagnostics.CodeAnalysis;

using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Data.Filtering;

using Zalrilia.Apis.QuoteListMenu;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.Cache;
using Zalrilia.Apis.Properties;
using Zalrilia.Apis.PlusView;
using Zalrilia.Apis.Users;
using Zalrilia.Apis.Management;
using Zalrilia.Diagnostics;
using Zalrilia.Apis.QuoteView;
using Zalrilia.Apis.QuoteScout;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.TradeDetail;
using Zalrilia.Apis.Information;
using Zalrilia.Apis.QuoteData;
using Zalrilia.Apis.DataOperate;
using Zalrilia.Apis.QuoteRelevance;
using Zalrilia.Apis.StaticBar;
using Zalrilia.Apis.MultinomialCycView;
using Zalrilia.Apis.ExportQuote;
using Zalrilia.Apis.ExportQuote.ContractForward;
using Zalrilia.Apis.QuoteList;
using Zalrilia.Apis.InvestLog;
using Zalrilia.Apis.RollingQuote;
using Zalrilia.Apis.Printing;
using DevExpress.XtraBars.Helpers;
using Zalrilia.Apis.InformationNotify;

namespace Zalrilia.Apis.Windows
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Timer handler that opens the information window. It acts only while barCkMyfromation is
        /// unchecked. On success it checks the box and stops InfromTime, so later ticks do nothing
        /// until the timer is started again.
        /// </summary>
        void InfromTime_Tick(object sender, EventArgs e)
        {
            if (!barCkMyfromation.Checked)
            {
                string infromPath = "";
                // A null MyInfromationRoot falls back to a fixed default root; otherwise the
                // root's string form is used.
                if (ApplicationParamater.MyInfromationRoot == null)
                {
                    infromPath = "http://www.quotenews.example/";
                }
                else
                {
                    infromPath = ApplicationParamater.MyInfromationRoot.ToString();
                }
                // An empty root clears the check box and returns without stopping the timer, so
                // the next tick tries again.
                if (string.IsNullOrEmpty(infromPath))
                {
                    barCkMyfromation.Checked = false;
                }
                else
                {
                    // The root is prepended unchanged before formatting, so it must end with a
                    // path separator, as the default does. Placeholder {0} takes the user group
                    // code and {1} the selected user's login name.
                    string strUrl = string.Format(infromPath + "newsprop/Default.aspx?GroupID={0}&LoginName={1}", PremissionHelper.UserGroupCode.ToString(), UserManager.Users.Selected.UserName);
                    string defaultPage = Path.Combine(Application.StartupPath, Settings.Default.DefaultPage);
                    string errPage = Path.Combine(Application.StartupPath, Settings.Default.ErrorPage);
                    // A new window instance is created on every successful pass. It is built from
                    // the default page path and pointed at strUrl only after Show, with errPage
                    // passed along.
                    infromManager = new InformManagerFrom(defaultPage);
                    infromManager.Icon = ApplicationParamater.NominalInfo.ApplicationIcon;
                    infromManager.ShowIcon = true;
                    // Removing the handler before adding it keeps exactly one subscription on this
                    // instance, even if this code runs again for the same object.
                    infromManager.ClosedNotify -= new EventHandler(infromManager_ClosedNotify);
                    infromManager.ClosedNotify += new EventHandler(infromManager_ClosedNotify);
                    infromManager.BringToFront();
                    // The owner is set before Show, so the window opens already tied to the main
                    // form.
                    infromManager.Owner = this;
                    infromManager.Show();

                    infromManager.SetUrl(strUrl, errPage);

                    barCkMyfromation.Checked = true;
                    InfromTime.Enabled = false;
                    InfromTime.Stop();
                }
            }
        }

        /// <summary>
        /// Clearing the check box lets InfromTime_Tick open a new window on a later tick, if the
        /// timer is running again.
        /// </summary>
        void infromManager_ClosedNotify(object sender, EventArgs e)
        {
            barCkMyfromation.Checked = false;
        }

        /// <summary>
        /// Called from FinishedCache each time a cache load finishes. The first pass, while
        /// initPremission is false, builds the quote menus, applies module permissions, loads the
        /// user config, initializes the managers, raises the ready event, lays out the status area
        /// and opens the first page. Every pass then re-hangs the cache, reloads the group config
        /// if the file exists, reapplies user options and rebuilds the indicator list.
        /// </summary>
        private void InitModule()
        {
            if (!initPremission)
            {
                InitQuoteMenu();
                InitModulePremission();

                // ModulePremission is a comma-separated list of codes. Searching with the trailing
                // comma stops a code from matching a longer code that merely starts with it, such
                // as "0300091,".
                if (PremissionHelper.ModulePremission.Contains("030009,"))
                {
                    StaticBarManager.Manage(quoteStaticBar1);
                }
                if (PremissionHelper.ModulePremission.Contains("030006,"))
                {
                    barConditon.Visibility = BarItemVisibility.Always;
                }
                else
                {
                    barConditon.Visibility = BarItemVisibility.Never;
                }
                if (PremissionHelper.ModulePremission.Contains("026009,"))
                {
                    barCkMyfromation.Visibility = BarItemVisibility.Always;
                }
                else
                {
                    barCkMyfromation.Visibility = BarItemVisibility.Never;
                }

            }
            CacheManager.Hang();
            // This runs on every call. A missing group config file is skipped without error.
            string p = Path.Combine(Settings.Default.ConfigDir, Settings.Default.NominalGoodsGroupFileName);
            if (File.Exists(p))
            {
                GroupConfigManager.InitNominalGroupConfig(p);
            }
            if (!initPremission)
            {
                UserManager.LoadUserConfig();
                {
                    // The nominal tab is set up before CategoryMenuManager.Init runs, so Init sees
                    // it.
                    if (QuoteCategoryManager.HasNominalQuote)
                    {
                        CategoryMenuManager.InitNominalTab();
                    }

                    CategoryMenuManager.Init();
                    QuoteChartManager.Init(UserManager.UserConfigDirectory);
                    ExportQuoteManager.Init();
                    QuoteScoutOption.Init();
                    AddGoodsToViewManager.InitAddGoodsToViewManager();
                    QuoteScontManager.MainForm = this;
                    if (barMainMenu != null)
                        barMainMenu.Visible = true;
                }
                // The flag is set before the ready event fires, so a handler that calls InitModule
                // again skips this one-time block.
                initPremission = true;
                // The ready delegate is read from the control's event list and invoked dynamically
                // with this form and empty arguments. No subscribers means no call.
                if (this.Events[ready] != null)
                {
                    this.Events[ready].DynamicInvoke(this, EventArgs.Empty);
                }
                // The trade start item is shown only when the trade system path exists on disk and
                // the item has been created.
                if (File.Exists(ApplicationParamater.NominalInfo.TradeSystemPath) && this.miDelegateStart != null)
                {
                    miDelegateStart.Visibility = BarItemVisibility.Always;
                }

                // Lays out the news lane and quoteStaticBar1 over the status area, using the
                // parent of the status bar's owner control as the anchor. Example: parent at Y=500
                // and a visible news bar 24 high put the news lane at Y=501 and the static bar at
                // Y=525, 21 high and 75 pixels narrower than the parent.
                DevExpress.Utils.Drawing.Animation.ISupportXtraAnimation statusBarControl = this.barStatus;
                if (statusBarControl != null)
                {
                    if (statusBarControl.OwnerControl != null)
                    {
                        Control c = statusBarControl.OwnerControl.Parent;

                        int y = c.Location.Y + 1;
                        if (barNewsRect.Visible)
                        {
                            quoteNewsLane1.Location = new Point(c.Location.X, y);
                            // From here the news bar is the reference, so the static bar below
                            // takes its height from the news bar. When the news bar is hidden, the
                            // status bar's height is used instead.
                            statusBarControl = this.barNewsRect;
                            if (statusBarControl != null)
                            {
                                if (statusBarControl.OwnerControl != null)
                                {
                                    quoteStaticBar1.Height = statusBarControl.OwnerControl.Height - 3;
                                    quoteStaticBar1.Width = c.Width;
                                    y += statusBarControl.OwnerControl.Height;
                                }
                            }
                        }
                        if (statusBarControl != null)
                        {
                            if (statusBarControl.OwnerControl != null)
                            {
                                quoteStaticBar1.Location = new Point(c.Location.X, y);
                                quoteStaticBar1.Height = statusBarControl.OwnerControl.Height - 3;
                                // This width replaces the one set just above, leaving 75 pixels of
                                // the parent's width uncovered.
                                quoteStaticBar1.Width = c.Width - 75;
                            }
                        }
                    }
                }
                // The first page opens only on the first pass, not on later cache reloads.
                ShowFirstPage();
            }

            // User options are reapplied on every call with a null sender, so the handler must
            // accept null.
            UserManager_UserOptionsChanged(null, EventArgs.Empty);
            KeysWizard.RebuildIndicator();
            GC.Collect();
        }

        /// <summary>
        /// Chooses the start page from NominalInfo.FirstPage. Values not listed in the switch, and
        /// a null form from the opener, leave nothing shown.
        /// </summary>
        private void ShowFirstPage()
        {
            Form formFirstPage = null;
            NominalFirstPage page = ApplicationParamater.NominalInfo.FirstPage;
            switch (page)
            {
                case NominalFirstPage.WebSite:

                    formFirstPage = InfoManager.OpenWebSite(ApplicationParamater.NominalInfo.WebSite);
                    break;
                case NominalFirstPage.NagetiveList:
                    formFirstPage = InfoManager.OpenNagetive();
                    break;
                case NominalFirstPage.QuoteList:
                    formFirstPage = QuoteListManager.OpenQuoteList();
                    break;
            }
            if (formFirstPage != null)
            {
                ShowMdi(formFirstPage);
            }
        }

        /// <summary>
        /// The category menu data is built from the cache first. Each fixed top-level module code
        /// then fills its own submenu from its descendant rows.
        /// </summary>
        private void InitQuoteMenu()
        {

            InitQuoteCategoryMenu();
            InitQuoteMenu("021", miHCate);
            InitQuoteMenu("022", miDCate);
            InitQuoteMenu("023", miGold);
            InitQuoteMenu("024", miForex);
            InitQuoteMenu("025", miStockIndexFutures);
            InitQuoteMenu("026", miForexFutures);
            InitQuoteMenu("027", miGoldFutures);
            InitQuoteMenu("028", miMetalFutures);
            InitQuoteMenu("029", miAgriculturalFutures);
            InitQuoteMenu("030", miEnergyChemicalFutures);
        }

        /// <summary>
        /// Builds CategoryMenuManager.lstCategoryMenuData from the valid category-mode rows for the
        /// user's group. Each matched market-detail row becomes an entry. Codes of three characters
        /// or fewer also collect their descendant codes as sub entries. The main list is cleared
        /// first, but lstDefultMenuData is only appended to.
        /// </summary>
        private void InitQuoteCategoryMenu()
        {
            if (CacheManager.Caches[CacheType.CCategoryMode]!=null)
            {
                CategoryMenuManager.dtMarketDetail = CacheManager.Caches[CacheType.MarketDetail];
                CategoryMenuManager.lstCategoryMenuData.Clear();
                DataRow[] drs = CacheManager.Caches[CacheType.CCategoryMode].Select("vercode='" + PremissionHelper.UserGroupCode + " ' And isvalid='1'");

                if (!CacheManager.Caches.ContainsKey(CacheType.MarketDetail))
                {
                    return;
                }
                foreach (DataRow dr in drs)
                {
                    // Only the first valid market-detail row with the same mode code is used; rows
                    // with no match are skipped.
                    DataRow[] drModeOrg = CacheManager.Caches[CacheType.MarketDetail].
                        Select("modecode='" + dr["modecode"] + "' and isvalid='1'");
                    if (drModeOrg.Length > 0)
                    {
                        CategoryMenuData cmd = new CategoryMenuData();
                        cmd.strModeCode = drModeOrg[0]["modecode"].ToString();
                        cmd.strModeName = drModeOrg[0]["modename"].ToString();
                        cmd.strSortFiler = ComboFilter(drModeOrg[0]["exchange"].ToString(),
                            drModeOrg[0]["sort"].ToString(),
                            drModeOrg[0]["indexcode"].ToString(),
                            drModeOrg[0]["sort2"].ToString());
                        CategoryMenuManager.lstCategoryMenuData.Add(cmd);

                        CategoryMenuManager.lstDefultMenuData.Add(cmd);

                        // The LIKE prefix picks up every longer code that starts with this one.
                        // For example, "021" collects both "02101" and "021001", not only direct
                        // children.
                        if (cmd.strModeCode.Length <= 3)
                        {
                            DataRow[] drModeSub =
                                CacheManager.Caches[CacheType.MarketDetail].Select(
                                    "modecode like '" + dr["modecode"] + "%' and modecode <> '" + dr["modecode"] +
                                    "' and isvalid='1'");
                            if (drModeSub.Length > 0)
                            {
                                cmd.lstSubCateMenuData = new Collection<CategoryMenuData>();
                                foreach (DataRow drSub in drModeSub)
                                {
                                    CategoryMenuData cmdSub = new CategoryMenuData();
                                    cmdSub.strModeCode = drSub["modecode"].ToString();
                                    cmdSub.strModeName = drSub["modename"].ToString();
                                    cmdSub.strSortFiler = ComboFilter(drSub["exchange"].ToString(),
                                            drSub["sort"].ToString(),
                                            drSub["indexcode"].ToString(),
                                            drSub["sort2"].ToString());
                                    cmd.lstSubCateMenuData.Add(cmdSub);
                                }
                            }

                        }

                    }
                }
            }

        }

        /// <summary>
        /// Adds one button under menuItem for each valid row whose code starts with moduleCode but
        /// is not equal to it, in ascending code order. A row is added only when the user holds
        /// quote permission for at least one of its exchange and sort pairs. An empty quote
        /// permission string adds nothing.
        /// </summary>
        private void InitQuoteMenu(string moduleCode, DevExpress.XtraBars.BarSubItem menuItem)
        {
            string strQuotePremissionCode = PremissionHelper.QuotePremission;
            if (string.IsNullOrEmpty(strQuotePremissionCode))
            {
                return;
            }

            if(CacheManager.Caches.ContainsKey(CacheType.MarketDetail)&&
                CacheManager.Caches[CacheType.MarketDetail]!=null)
            {
                DataRow[] drs = CacheManager.Caches[CacheType.MarketDetail].Select(
                "modecode like '" + moduleCode + "%' And modecode <> '" + moduleCode + "'  And isvalid='1'", "modecode ASC");
                if (drs.Length > 0)
                {
                    string exchangeCode = "";
                    string goodsType = "";
                    foreach (DataRow dr in drs)
                    {
                        exchangeCode = dr["exchange"].ToString();
                        goodsType = dr["sort"].ToString();

                        // Every exchange is paired with every sort. For example, exchange "X,Y"
                        // and sort "5" test "X_5_" and "Y_5_", and any single match grants the
                        // row.
                        string[] exchangeCodeSplit = exchangeCode.Split(',');
                        string[] goodsTypeSplit = goodsType.Split(',');
                        bool isPremission = false;
                        for (int i = 0; i < exchangeCodeSplit.Length; i++)
                        {
                            string strExchangeCode = "";
                            if (i < exchangeCodeSplit.Length)
                            {
                                strExchangeCode = exchangeCodeSplit[i];
                            }
                            for (int j = 0; j < goodsTypeSplit.Length; j++)
                            {
                                string strGoodsType = "";
                                if (j < goodsTypeSplit.Length)
                                {
                                    strGoodsType = goodsTypeSplit[j];
                                }
                                // An empty exchange or sort still forms a key, such as "_5_" when
                                // the exchange field is empty.
                                string str = strExchangeCode + "_" + strGoodsType + "_";
                                if (strQuotePremissionCode.Contains(str))
                                {
                                    isPremission = true;
                                }

                            }
                        }
                        // Rows with an empty name or code are left out even when permitted.
                        if (isPremission && !string.IsNullOrEmpty(dr["modename"].ToString()) && !string.IsNullOrEmpty(dr["modecode"].ToString()))
                        {
                            DevExpress.XtraBars.BarButtonItem menuItemSub = new DevExpress.XtraBars.BarButtonItem();
                            // Each button carries its filter in Description, which
                            // miQuoteMenu_ItemClick passes to the quote list with the caption as
                            // title.
                            menuItemSub.ItemClick += new ItemClickEventHandler(miQuoteMenu_ItemClick);
                            menuItemSub.Caption = dr["modename"].ToString();
                            string filter = ComboFilter(dr["exchange"].ToString(),
                                    dr["sort"].ToString(),
                                    dr["indexcode"].ToString(),
                                    dr["sort2"].ToString());

                            menuItemSub.Description = filter;
                            menuItem.AddItem(menuItemSub);
                        }

                    }
                }
            }
            
        }

        /// <summary>
        /// Returns a row-filter expression for the quote list. A non-empty indexCode wins outright
        /// and ignores the other arguments. Otherwise the sorts, or exchange and sort pairs, are
        /// ORed together, and a non-empty goodsType2 is ANDed on. Example: exchange "X,Y" and sort
        /// "5" give " ( Exchange='X' And Sort='5' )  Or ( Exchange='Y' And Sort='5' )  " once the
        /// last "Or" is cut off.
        /// </summary>
        private static string ComboFilter(string exchangeCode, string goodsType, string indexCode, string goodsType2)
        {
            if (!string.IsNullOrEmpty(indexCode))
            {
                return "IndexCode='" + indexCode + "'";
            }
            string strFilter = "";

            if (string.IsNullOrEmpty(exchangeCode))
            {
                string[] goodsTypeSplit = goodsType.Split(',');
                foreach (var goodsTypeSplitItm in goodsTypeSplit)
                {
                    strFilter = strFilter + " Sort='" + goodsTypeSplitItm + "' Or";
                }
                // Splitting an empty string yields one empty item, so the text always ends in
                // "Or". Cutting two characters removes that "Or" and leaves the trailing spaces.
                if (strFilter.Length > 2)
                {
                    strFilter = strFilter.Remove(strFilter.Length - 2, 2);
                }
            }
            else
            {
                string[] exchangeCodeSplit = exchangeCode.Split(',');
                foreach (var exchangeCodeSplitItm in exchangeCodeSplit)
                {
                    string[] goodsTypeSplit = goodsType.Split(',');
                    foreach (string goodsTypeSplitItm in goodsTypeSplit)
                    {
                        strFilter = strFilter + " ( Exchange='" + exchangeCodeSplitItm + "' And Sort='" + goodsTypeSplitItm + "' )  Or";
                    }
                }
                if (strFilter.Length > 2)
                {
                    strFilter = strFilter.Remove(strFilter.Length - 2, 2);
                }
            }
            // Example: sort "5" with goodsType2 "7" gives " (  Sort='5'  ) And Sort2='7'".
            if (!string.IsNullOrEmpty(goodsType2))
            {
                strFilter = " ( " + strFilter + " ) And Sort2='" + goodsType2 + "'";
            }
            return strFilter;

        }

        /// <summary>
        /// Matches each bar item's string Tag exactly against the split permission codes; this is
        /// an exact match, unlike the Contains checks elsewhere. Items without a string Tag are
        /// left alone, and so are permitted items. Unpermitted items are disabled or hidden
        /// according to ModuleState, or enabled for any other state.
        /// </summary>
        private void InitModulePremission()
        {
            string strFormPermission = PremissionHelper.ModulePremission;
            String[] premissionSplit = strFormPermission.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (BarItem barItem in barManager1.Items)
            {
                if (barItem.Tag!=null&& barItem.Tag.GetType()==typeof(string))
                {
                    bool result = false;
                    foreach (string strPermission in premissionSplit)
                    {
                        if ((string)barItem.Tag == strPermission)
                        {
                            result = true;
                            break;
                        }
                    }
                    if (!result)
                    {
                        switch (PremissionHelper.ModuleState)
                        {
                            case ModuleState.Disabled:
                                barItem.Enabled = false;
                                break;
                            case ModuleState.Invisibility:
                                barItem.Visibility = BarItemVisibility.Never;
                                break;
                            default:
                                barItem.Enabled = true;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only Passive progress is handled. The current cache is stored first, then
        /// ResetOperateState runs on the UI thread. Before the handle exists, it runs directly on
        /// the calling thread.
        /// </summary>
        private void CacheManager_Progress(object sender, CacheProgressEventArgs e)
        {
            if (e.Mode == CacheLoadMode.Passive)
            {
                m_CurrentCache = e.CurrentCache;
                if (IsHandleCreated && InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(ResetOperateState));
                }
                else
                {
                    ResetOperateState();
                }
            }
        }

        /// <summary>
        /// Shows the waiting state and names the cache being loaded, using a resource key built as
        /// "CacheType_" plus the cache name. Each progress event restarts timer2, and the End
        /// marker stops it and completes start-up.
        /// </summary>
        private void ResetOperateState()
        {
            quoteStaticBar1.Hide();
            miOperateState.Caption = "正在等待数据回应,请稍后.";
            miMarquee.Visibility = BarItemVisibility.Always;
            miMarquee.EditValue = Resources.ResourceManager.GetString("CacheType_" + m_CurrentCache);
            timer2.Stop();
            timer2.Start();
            if (m_CurrentCache == CacheType.End)
            {
                timer2.Stop();
                FinishedCache();

            }
        }

        /// <summary>
        /// Clears the marquee and sets the ready caption before InitModule, so every finished cache
        /// load reruns InitModule.
        /// </summary>
        private void FinishedCache()
        {
            miMarquee.Visibility = BarItemVisibility.Never;
            miMarquee.EditValue = null;
            miOperateState.Caption = "就绪";
            InitModule();
        }

        private void miQuoteMenu_ItemClick(object sender, ItemClickEventArgs e)
        {
            QuoteListEntry(e.Item.Caption, e.Item.Description);
        }

        /// <summary>
        /// The returned form is shown as an MDI child without a null check.
        /// </summary>
        private void QuoteListEntry(string title, string filter)
        {
            Form formQuoteList = QuoteListManager.OpenQuoteList(title, filter);
            ShowMdi(formQuoteList);
        }

        /// <summary>
        /// A tab change recomputes which toolbar fits the newly active child.
        /// </summary>
        private void xtraTabbedMdiManager1_SelectedPageChanged(object sender, EventArgs e)
        {
            ResetCurrentPageOperate();
        }

        #region 浏览器导航事件

        /// <summary>
        /// The two interface checks are independent, so a child that implements both interfaces
        /// gets both calls.
        /// </summary>
        private void miGoForword_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveMdiChild is IWebNavigate)
            {
                IWebNavigate info = ActiveMdiChild as IWebNavigate;
                info.GoForward();
            }
            if (ActiveMdiChild is IWebNavigateFistPage)
            {
                IWebNavigateFistPage info = ActiveMdiChild as IWebNavigateFistPage;
                info.GoForward();
            }
        }

        private void miGoBack_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveMdiChild is IWebNavigate)
            {
                IWebNavigate info = ActiveMdiChild as IWebNavigate;
                info.GoBack();
            }
            if (ActiveMdiChild is IWebNavigateFistPage)
            {
                IWebNavigateFistPage info = ActiveMdiChild as IWebNavigateFistPage;
                info.GoBack();
            }
        }

        /// <summary>
        /// Opens the nagetive page through InfoManager and shows it as an MDI child.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            SystemFristPageFrom info = InfoManager.OpenNagetive();
            ShowMdi(info);
        }

        void info_Navigated(object sender, EventArgs e)
        {
            ResetCurrentPageOperate();
        }

        void info_NavigatedFistPage(object sender, EventArgs e)
        {
            ResetCurrentPageOperate();
        }

        /// <summary>
        /// Tests the active child's interfaces in a fixed order. The first match shows its toolbar
        /// according to ToolBarVisible, hides the others and returns, so the order decides the
        /// outcome for children with several interfaces. With no active child, or no match, all six
        /// toolbars are hidden.
        /// </summary>
        private void ResetCurrentPageOperate()
        {

            if (ActiveMdiChild != null)
            {
                if (ActiveMdiChild is IWebNavigate)
                {
                    IWebNavigate info = ActiveMdiChild as IWebNavigate;
                    barWebBrowser.Visible = ApplicationOptions.Default.ToolBarVisible;
                    chkTools.Checked = ApplicationOptions.Default.ToolBarVisible;
                    barQuoteListOperator.Visible = false;
                    barQuoteView.Visible = false;
                    barQuoteDetail.Visible = false;
                    barDrawLine.Visible = false;
                    miGoBack.Enabled = info.CanGoBack;
                    miGoForword.Enabled = info.CanGoForward;
                    barMulitView.Visible = false;
                    
                    // The news buttons for web pages are shown or hidden according to their module
                    // permission codes.
                    if (PremissionHelper.ModulePremission.Contains("027002,") || PremissionHelper.ModulePremission.Contains("027002,"))
                    {
                        barNewAppraise.Visibility = BarItemVisibility.Always;
                    }
                    else
                    {
                        barNewAppraise.Visibility = BarItemVisibility.Never;
                    }
                    if (PremissionHelper.ModulePremission.Contains("027001,") || PremissionHelper.ModulePremission.Contains("027004,"))
                    {
                        barNewDataCenter.Visibility = BarItemVisibility.Always;
                    }
                    else
                    {
                        barNewDataCenter.Visibility = BarItemVisibility.Never;
                    }
                    if (PremissionHelper.ModulePremission.Contains("027003,") || PremissionHelper.ModulePremission.Contains("027007,"))
                    {
                        barNewF10.Visibility = BarItemVisibility.Always;
                    }
                    else
                    {
                        barNewF10.Visibility = BarItemVisibility.Never;
                    }
                    return;
                }
                if (ActiveMdiChild is IWebNavigateFistPage)
                {
                    IWebNavigateFistPage info = ActiveMdiChild as IWebNavigateFistPage;
                    barWebBrowser.Visible = ApplicationOptions.Default.ToolBarVisible;
                    chkTools.Checked = ApplicationOptions.Default.ToolBarVisible;
                    barQuoteListOperator.Visible = false;
                    barQuoteView.Visible = false;
                    barQuoteDetail.Visible = false;
                    barDrawLine.Visible = false;
                    miGoBack.Enabled = info.CanGoBack;
                    miGoForword.Enabled = info.CanGoForward;
                    barMulitView.Visible = false;
                    return;
                }
                if (ActiveMdiChild is IQuoteListOperate)
                {
                    barQuoteListOperator.Visible = ApplicationOptions.Default.ToolBarVisible;
                    chkTools.Checked = ApplicationOptions.Default.ToolBarVisible;
                    barWebBrowser.Visible = false;
                    barQuoteView.Visible = false;
                    barQuoteDetail.Visible = false;
                    barDrawLine.Visible = false;
                    barMulitView.Visible = false;
                    return;

                }
                if (ActiveMdiChild is IQuoteDetailOperate)
                {
                    barQuoteDetail.Visible = ApplicationOptions.Default.ToolBarVisible;
                    chkTools.Checked = ApplicationOptions.Default.ToolBarVisible;
                    barQuoteListOperator.Visible = false;
                    barWebBrowser.Visible = false;
                    barQuoteView.Visible = false;
                    barDrawLine.Visible = false;
                    barMulitView.Visible = false;
                    return;
                }
                if (ActiveMdiChild is IMulitViewOperate)
                {
                    barMulitView.Visible = ApplicationOptions.Default.ToolBarVisible;
                    chkTools.Checked = ApplicationOptions.Default.ToolBarVisible;
                    barQuoteDetail.Visible = false;
                    barQuoteListOperator.Visible = false;
                    barWebBrowser.Visible = false;
                    barQuoteView.Visible = false;
                    barDrawLine.Visible = false;
                    return;
                }
                if (ActiveMdiChild is IQuoteViewOperate)
                {
                    IQuoteViewOperate info = ActiveMdiChild as IQuoteViewOperate;
                    barQuoteView.Visible = ApplicationOptions.Default.ToolBarVisible;
                    chkTools.Checked = ApplicationOptions.Default.ToolBarVisible;
                    // The draw-line bar appears only for the Ten and Five cycle types, and only
                    // when bckLine is checked.
                    if (info.CurrCycleType == CycleType.Ten || info.CurrCycleType == CycleType.Five)
                    {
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
                        barDrawLine.Visible = false;
                    }
                    barQuoteDetail.Visible = false;
                    barQuoteListOperator.Visible = false;
                    barWebBrowser.Visible = false;
                    barMulitView.Visible = false;
                    // The cycle menu is rebuilt to match the active view's state.
                    InitCycMenu(info);
                    return ;
                }

            }
            barMulitView.Visible = false;
            barWebBrowser.Visible = false;
            barQuoteListOperator.Visible = false;
            barQuoteView.Visible = false;
            barQuoteDetail.Visible = false;
            barDrawLine.Visible = false;
        }
        #endregion

        /// <summary>
        /// Refreshes the active page for either web interface; both checks run independently.
        /// </summary>
        private void miRefrush_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveMdiChild is IWebNavigate)
            {
                IWebNavigate info = ActiveMdiChild as IWebNavigate;
                info.RefreshNavigate();
            }
            if (ActiveMdiChild is IWebNavigateFistPage)
            {
                IWebNavigateFistPage info = ActiveMdiChild as IWebNavigateFistPage;
                info.RefreshNavigate();
            }
        }

        /// <summary>
        /// Shows or hides the status bar and static bar together and saves the choice to the
        /// options. The news lane moves by the news bar's height: up when the status bar is shown,
        /// down when it is hidden. With a 24-pixel news bar, it shifts 24 pixels each way.
        /// </summary>
        private void chkStatusBar_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            barStatus.Visible = chkStatusBar.Checked;
            quoteStaticBar1.Visible = chkStatusBar.Checked;
            ApplicationOptions.Default.StatusBarVisible = chkStatusBar.Checked;

            DevExpress.Utils.Drawing.Animation.ISupportXtraAnimation aBar = this.barNewsRect;
            if (chkStatusBar.Checked)
            {
                if (barNewsRect.Visible)
                {
                    quoteNewsLane1.Location = new Point(quoteNewsLane1.Location.X, quoteNewsLane1.Location.Y - aBar.OwnerControl.Height);
                }
            }
            else
            {
                if (barNewsRect.Visible)
                {
                    quoteNewsLane1.Location = new Point(quoteNewsLane1.Location.X, quoteNewsLane1.Location.Y + aBar.OwnerControl.Height);
                }
            }
        }

        private void chkTools_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            SetToolBarVisible(chkTools.Checked);
        }

        /// <summary>
        /// Sets three toolbars and saves the option, then ResetCurrentPageOperate hides any that do
        /// not match the active child.
        /// </summary>
        private void SetToolBarVisible(bool visible)
        {
            barQuoteListOperator.Visible = visible;
            barQuoteView.Visible = visible;
            barWebBrowser.Visible = visible;
            ApplicationOptions.Default.ToolBarVisible = visible;
            ResetCurrentPageOperate();
        }

        private void miClose_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Close();
        }

        private void miOption_ItemClick(object sender, ItemClickEventArgs e)
        {
            UserManager.ShowOptionDialog(this);
        }

        /// <summary>
        /// Acts only when the active child is a quote list; otherwise the click does nothing.
        /// </summary>
        private void miQuoteListPrev_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveMdiChild is IQuoteListOperate)
            {
                IQuoteListOperate info = ActiveMdiChild as IQuoteListOperate;
                info.MovePrev();
            }
        }

        /// <summary>
        /// Moves a quote list child to its first page; other children ignore the click.
        /// </summary>
        private void miQuoteListFirstPage_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveMdiChild is IQuoteListOperate)
            {
                IQuoteListOperate info = ActiveMdiChild as IQuoteListOperate;
                info.MoveFirst();
            }
        }
    }
}
