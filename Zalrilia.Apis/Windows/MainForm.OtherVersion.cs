/*
 * Runs the main window's start-up, menus and toolbars. During the initial cache load,
 * CacheManager_Progress records the cache being loaded and updates the status bar on the UI
 * thread. When it reports CacheType.None, FinishedCache calls InitModule. On its first run,
 * InitModule builds the quote menus from the market-detail cache, applies module permissions,
 * loads user and manager settings, raises the ready event, lays out the news lane and quote bar,
 * and opens the first page. Menu handlers forward commands to the active MDI child through the
 * interfaces it implements, and ResetCurrentPageOperate picks the toolbar that matches that child.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Cache;
using Zalrilia.Apis.Information;
using Zalrilia.Apis.Users;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.QuoteScout;
using Zalrilia.Apis.CommonControl.Mdi;
using Zalrilia.Apis.Authentication;
using Zalrilia.Apis.QuoteDataOperate;
using Zalrilia.Apis.QuoteView;
using Zalrilia.Apis.QuoteList;
using Zalrilia.Apis.RollingQuote;
using Zalrilia.Apis.Printing;
using Zalrilia.Apis.InvestLog;
using Zalrilia.Apis.StaticBar;
using DevExpress.Utils.Drawing.Animation;
using Zalrilia.Apis.Windows.BaseForm;
using Zalrilia.Apis.Properties;
using Zalrilia.Apis.Windows.TrakView;

namespace Zalrilia.Apis.Windows
{
    public partial class MainForm : Form
    {
        #region 初始化模块
        /// <summary>
        /// Two kinds of work happen here. Everything inside the initPremission guards runs only on
        /// the first call, and the flag is set to true near the end of that block. The group
        /// config, user options and indicator rebuild run on every call. It is reached from
        /// FinishedCache, so the cached tables that InitQuoteMenu reads are expected to be loaded
        /// by then.
        /// </summary>
        private void InitModule()
        {
            // Menus are built before permissions are applied, so InitModulePremission also sees
            // the bar items that InitQuoteMenu adds.
            if (!initPremission)
            {
                //行情菜单
                InitQuoteMenu();
                //权限设置
                InitModulePremission();
                //报价栏
                if (PremissionHelper.ModulePremission.Contains("030009,"))
                {
                    // Permission codes are matched with a trailing comma, so a longer code such as
                    // "0300091," does not match "030009,".
                    StaticBarManager.Manage(quoteStaticBar1);
                }

                // The condition bar is shown only when its module code is granted, and is
                // otherwise hidden entirely.
                if (PremissionHelper.ModulePremission.Contains("030006,"))
                {
                    barConditon.Visibility = BarItemVisibility.Always;
                }
                else
                {
                    barConditon.Visibility = BarItemVisibility.Never;
                }
            }

            //载入数据
            CacheManager.Hang();
            
            // The nominal goods group file is optional. If it is not in the config directory,
            // InitNominalGroupConfig is skipped on this call.
            string GoodsGroupFile = Path.Combine(Settings.Default.ConfigDir, Settings.Default.NominalGoodsGroupFileName);
            if (File.Exists(GoodsGroupFile))
            {
                GroupConfigManager.InitNominalGroupConfig(GoodsGroupFile);
            }

            if (!initPremission)
            {
                //加载用户信息
                UserManager.LoadUserConfig();

                // The nominal tab is set up before CategoryMenuManager.Init, and only when nominal
                // quotes exist.
                if (QuoteCategoryManager.HasNominalQuote)
                {
                    CategoryMenuManager.InitNominalTab();
                }
                
                CategoryMenuManager.Init();
                
                QuoteChartManager.Init();

                ExportQuote.ExportQuoteManager.Init();

                Zalrilia.Apis.QuoteScout.QuoteScoutOption.Init();

                AddGoodsToViewManager.InitAddGoodsToViewManager();

                // Gives the quote scout manager a reference to this form.
                QuoteScontManager.MainForm = this;

                if ( barMainMenu != null ) barMainMenu.Visible = true;
                // Setting the flag here keeps later calls, for example after another cache load,
                // from rebuilding menus or raising ready again.
                initPremission = true;

                // Ready handlers are stored in the component's Events list under the ready key.
                // DynamicInvoke calls each subscribed handler with this form and empty args, and
                // it runs after the flag is set.
                Delegate readyHandler = this.Events[ready];
                if ( readyHandler != null )
                {
                    readyHandler.DynamicInvoke( this, EventArgs.Empty );
                }

                // The delegate start item appears only when the configured trade system path
                // exists on disk and the item has been created.
                if ( File.Exists( ApplicationParamater.NominalInfo.TradeSystemPath ) && miDelegateStart != null )
                {
                    miDelegateStart.Visibility = BarItemVisibility.Always;
                }
                // Positions the news lane and quote bar from the status bar. The parent of
                // barStatus's owner control acts as the container, and top starts one pixel below
                // it. If the news bar is visible, the lane takes that row and top moves down by
                // the news bar's height. Example: status at Y=600 and news bar height 24 put the
                // lane at 601 and the quote bar at 625, with height 21 and width equal to the
                // status width minus 75.
                ISupportXtraAnimation animationProvider = barStatus;
                if ( animationProvider != null && animationProvider.OwnerControl != null )
                {
                    Control statusBar = animationProvider.OwnerControl.Parent;
                    int top = statusBar.Location.Y + 1;
                    // When this branch runs, animationProvider now points at the news bar, so the
                    // block below sizes the quote bar from the news bar rather than the status
                    // bar.
                    if ( barNewsRect.Visible )
                    {
                        quoteNewsLane1.Location = new Point( statusBar.Location.X, top );
                        animationProvider = barNewsRect;
                        if ( animationProvider != null && animationProvider.OwnerControl != null )
                        {
                            quoteStaticBar1.Height = animationProvider.OwnerControl.Height - 3;
                            quoteStaticBar1.Width = statusBar.Width;
                            top += animationProvider.OwnerControl.Height;
                        }

                    }
                    if ( animationProvider != null && animationProvider.OwnerControl != null )
                    {
                        // This width assignment replaces the full width set above, so the final
                        // width is always the status bar's width minus 75.
                        quoteStaticBar1.Location = new Point( statusBar.Location.X, top );
                        quoteStaticBar1.Height = animationProvider.OwnerControl.Height - 3;
                        quoteStaticBar1.Width = statusBar.Width-75;
                    }

                }

                this.ShowFirstPage();

            }
            // Runs on every call with a null sender, so user options are applied again even when
            // the one-time setup is skipped.
            UserManager_UserOptionsChanged( null, EventArgs.Empty );

            KeysWizard.RebuildIndicator();

            GC.Collect();
        }

        /// <summary>
        /// Opens the start page chosen in the nominal settings and shows it as an MDI child. Values
        /// other than the three cases leave frm null, and no page opens.
        /// </summary>
        private void ShowFirstPage()
        {
            Form frm = null;
            switch ( ApplicationParamater.NominalInfo.FirstPage )
            {
                case NominalFirstPage.ApisWeb:
                    frm = InfoManager.OpenWebSite( ApplicationParamater.NominalInfo.WebSite );
                    break;
                case NominalFirstPage.LianDong:
                    frm = InfoManager.OpenNagetive();
                    break;
                case NominalFirstPage.AccountStatement:
                    frm = QuoteListManager.OpenQuoteList();
                    break;
            }
            if ( frm != null ) ShowMdi( frm );
        }

        /// <summary>
        /// The category menu data is built first. Then each of the ten quote submenus is filled
        /// with the market-detail rows whose mode code starts with that submenu's three-digit
        /// prefix.
        /// </summary>
        private void InitQuoteMenu()
        {
            //从缓存中读取行情分类菜单
            InitQuoteCategoryMenu();
            InitQuoteMenu( "021", this.miHCate );
            InitQuoteMenu( "022", this.miDCate );
            InitQuoteMenu( "023", this.miGold );
            InitQuoteMenu( "024", this.miForex );
            InitQuoteMenu( "025", this.miStockIndexFutures );
            InitQuoteMenu( "026", this.miForexFutures );
            InitQuoteMenu( "027", this.miGoldFutures );
            InitQuoteMenu( "028", this.miMetalFutures );
            InitQuoteMenu( "029", this.miAgriculturalFutures );
            InitQuoteMenu( "030", this.miEnergyChemicalFutures );
        }

        /// <summary>
        /// Builds CategoryMenuManager's category list. It does nothing if the dictionary category
        /// cache is null. Each valid category row for the user's group is matched to the first
        /// valid market-detail row with the same mode code, and that row becomes a menu entry with
        /// a filter from ComboFilter. Entries whose code has at most three characters also collect
        /// sub-entries. These are all valid rows whose code begins with it but is not equal, so
        /// "021" gathers "021001" and "021002".
        /// </summary>
        private void InitQuoteCategoryMenu()
        {
            if (CacheManager.Caches[CacheType.DictionaryCategory] != null)
            {
                CategoryMenuManager.dtMarketDetail = CacheManager.Caches[CacheType.MarketDetail];
                // Empties the category list before adding. lstDefultMenuData is not cleared here
                // and only receives the same entries.
                CategoryMenuManager.lstCategoryMenuData.Clear();
                DataTable dt = CacheManager.Caches[CacheType.DictionaryCategory] as DataTable;
                // The group code and mode codes are pasted straight into DataTable.Select
                // expression text.
                DataRow[] dr = dt.Select("vercode='" + PremissionHelper.UserGroupCode + " ' And isvalid='1'");
                // Without the market-detail cache, the method returns and leaves the category list
                // empty.
                if (!CacheManager.Caches.ContainsKey(CacheType.MarketDetail))
                {
                    return;
                }
                foreach (DataRow drModeCode in dr)
                {
                    // Only the first matching market-detail row is used. A category with no valid
                    // match gets no menu entry.
                    DataRow[] drMM = (CacheManager.Caches[CacheType.MarketDetail] as DataTable).Select("modecode='" + drModeCode["modecode"] + "' and isvalid='1'");
                    if (drMM.Length > 0)
                    {
                        CategoryMenuData cateM = new CategoryMenuData();
                        cateM.strModeCode = drMM[0]["modecode"].ToString();
                        cateM.strModeName = drMM[0]["modename"].ToString();
                        cateM.strSortFiler = ComboFilter(
                            drMM[0]["exchange"].ToString()
                            , drMM[0]["sort"].ToString()
                            , drMM[0]["indexcode"].ToString()
                            , drMM[0]["sort2"].ToString()
                        );
                        CategoryMenuManager.lstCategoryMenuData.Add(cateM);
                        CategoryMenuManager.lstDefultMenuData.Add(cateM);

                        //取所有符合指标要求的子项
                        if (cateM.strModeCode.Length <= 3)
                        {
                            DataRow[] drSubModeCode = CacheManager.Caches[CacheType.MarketDetail].Select(
                                            "modecode like '" + drModeCode["modecode"] + "%' and modecode <> '"
                                            + drModeCode["modecode"] + "' and isvalid='1'");
                            if (drSubModeCode.Length > 0)
                            {
                                cateM.lstSubCateMenuData = new Collection<CategoryMenuData>();
                                foreach (DataRow subRow in drSubModeCode)
                                {
                                    CategoryMenuData subCateM = new CategoryMenuData();
                                    subCateM.strModeCode = subRow["modecode"].ToString();
                                    subCateM.strModeName = subRow["modename"].ToString();
                                    subCateM.strSortFiler = ComboFilter(
                                        subRow["exchange"].ToString()
                                        , subRow["sort"].ToString()
                                        , subRow["indexcode"].ToString()
                                     , subRow["sort2"].ToString()
                                        );

                                    cateM.lstSubCateMenuData.Add(subCateM);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one button under menuItem for each valid market-detail row whose mode code extends
        /// moduleCode, in ascending code order. Nothing is added if the user has no quote
        /// permission string or the cache is missing. A row qualifies only if some exchange and
        /// sort pair from its comma lists appears in the permission string, and only if it has a
        /// name and a code.
        /// </summary>
        private void InitQuoteMenu( string moduleCode, BarSubItem menuItem )
        {
            string modulePremission = PremissionHelper.QuotePremission;
            if ( string.IsNullOrEmpty( modulePremission ) ) return;
            if ( CacheManager.Caches.ContainsKey( CacheType.MarketDetail ) && CacheManager.Caches[CacheType.MarketDetail] != null)
            {
                CacheTable marketDetailCache = CacheManager.Caches[CacheType.MarketDetail];
                // The "<> moduleCode" clause excludes the group row itself, so only its children
                // become menu entries.
                DataRow[] modeCodes = marketDetailCache.Select( "modecode like '" + moduleCode + "%' And modecode <> '" + moduleCode + "'  And isvalid='1'", "modecode ASC" );
                if ( modeCodes.Length > 0 )
                {
                    string exchangeCode = "";
                    string goodsType = "";
                    foreach ( DataRow modeCode in modeCodes )
                    {
                        exchangeCode = modeCode[ "exchange" ].ToString();
                        goodsType = modeCode[ "sort" ].ToString();
                        string[] exchangeCodes = exchangeCode.Split( ',' );
                        string[] goodsTypes = goodsType.Split( ',' );
                        bool hasPremission = false;
                        // Tries every exchange with every sort type. Example: exchange "A,B" with
                        // sort "1" tests "A_1_" and "B_1_", and any single hit grants the row.
                        for ( int m = 0 ; m < exchangeCodes.Length ; m++ )
                        {
                            string code = "";
                            if ( m < exchangeCodes.Length ) code = exchangeCodes[ m ];
                            for ( int n = 0 ; n < goodsTypes.Length ; n++ )
                            {
                                string type = "";
                                if ( n < goodsTypes.Length ) type = goodsTypes[ n ];
                                // The closing underscore stops "A_1_" from matching a longer entry
                                // such as "A_10_".
                                string comboFilter = code + "_" + type + "_";
                                if ( modulePremission.Contains( comboFilter ) )
                                {
                                    hasPremission = true;
                                }
                            }
                        }
                        if ( !hasPremission || string.IsNullOrEmpty( modeCode[ "modename" ].ToString() ) || string.IsNullOrEmpty( modeCode[ "modecode" ].ToString() ) )
                        {
                            continue;
                        }
                        BarButtonItem item = new BarButtonItem();
                        // The click handler reads Caption as the list title and Description as the
                        // row filter, so both must be set on each button.
                        item.ItemClick += new ItemClickEventHandler( miQuoteMenu_ItemClick );
                        item.Caption = modeCode[ "modename" ].ToString();
                        string goodsFilter = ComboFilter(
                            modeCode[ "exchange" ].ToString()
                            , modeCode[ "sort" ].ToString()
                            , modeCode[ "indexcode" ].ToString()
                        
                       , modeCode[ "sort2" ].ToString()
                        );
                        item.Description = goodsFilter;
                        menuItem.AddItem( item );
                    }
                }
            }
        }

        /// <summary>
        /// Builds a DataTable filter expression for one market-detail row. A non-empty index code
        /// wins outright and ignores the other fields. Without an exchange, each sort type is ORed.
        /// With exchanges, every exchange and sort pair is ORed as a bracketed AND. A non-empty
        /// sort2 then wraps the result and ANDs it in. Example: exchange "A,B", sort "1" gives " (
        /// Exchange='A' And Sort='1' )  Or ( Exchange='B' And Sort='1' )  ".
        /// </summary>
        private static string ComboFilter(string exchangeCode, string goodsType, string indexCode,string goodsType2)
        {
            if (!string.IsNullOrEmpty(indexCode))
            {
                return "IndexCode='" + indexCode + "'";
            }
            string filter = "";
            if (string.IsNullOrEmpty(exchangeCode))
            {
                // An empty goodsType still splits into one empty item, so the result becomes "
                // Sort='' ".
                string[] goodsTypes = goodsType.Split(',');
                foreach (string type in goodsTypes)
                {
                    filter += " Sort='" + type + "' Or";
                }
                // Removes the two characters "Or" left after the last term.
                if (filter.Length > 2) filter = filter.Remove(filter.Length - 2, 2);
            }
            else
            {
                string[] exchangeCodes = exchangeCode.Split(',');
                string[] goodsTypes = goodsType.Split(',');
                foreach (string code in exchangeCodes)
                {
                    foreach (string type in goodsTypes)
                    {
                        filter += " ( Exchange='" + code + "' And Sort='" + type + "' )" + "  Or";
                    }
                }
                if (filter.Length > 2) filter = filter.Remove(filter.Length - 2, 2);

            }

            if (!string.IsNullOrEmpty(goodsType2))
            {
                // The existing expression is bracketed so the Sort2 condition applies to every
                // ORed term, not just the last one.
                filter = " ( " + filter + " ) And Sort2='" + goodsType2 + "'";
            }

            return filter;
        }

        /// <summary>
        /// Applies module permissions to every bar item whose Tag is a string. The tag must equal
        /// one of the comma-separated granted codes exactly, with empty entries removed. If it
        /// matches none, ModuleState decides the result: Enabled disables the item, Visible hides
        /// it, and any other state leaves it enabled. Items with no tag or a non-string tag are
        /// left alone.
        /// </summary>
        private void InitModulePremission()
        {
            string[] modules = PremissionHelper.ModulePremission.Split( new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries );
            foreach ( BarItem item in barManager1.Items )
            {
                if ( item.Tag != null && item.Tag.GetType() == typeof( string ) )
                {
                    bool hasPremission = false;
                    foreach ( string module in modules )
                    {
                        if ( ( string )item.Tag == module )
                        {
                            hasPremission = true;
                            break;
                        }
                    }
                    if ( !hasPremission )
                    {
                        switch ( PremissionHelper.ModuleState )
                        {
                            case ModuleState.Enabled:
                                item.Enabled = false;
                                break;
                            case ModuleState.Visible:
                                item.Visibility = BarItemVisibility.Never;
                                break;
                            default:
                                item.Enabled = true;
                                break;
                        }
                    }
                }
            }
        }

        #endregion
        #region 缓存进度显示
        /// <summary>
        /// 缓存加载进度显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void CacheManager_Progress( object sender, CacheProgressEventArgs e )
        {
            // Only progress from the initial cache load is handled here. The cache name is kept in
            // m_CurrentCache so ResetOperateState can read it on the UI thread.
            if ( e.Mode == CacheLoadMode.InitCache )
            {
                m_CurrentCache = e.CurrentCache;

                // Invoke marshals the update onto the UI thread when the event arrives from
                // another thread after the window handle exists. Otherwise the update is called
                // directly.
                if ( this.IsHandleCreated && this.InvokeRequired ) this.Invoke( new MethodInvoker( ResetOperateState ) );
                else ResetOperateState();
            }
        }

        /// <summary>
        /// 重置操作状态栏
        /// </summary>
        private void ResetOperateState()
        {
            
            // Hides the quote bar and shows a waiting message plus a marquee naming the cache
            // being loaded. timer2 is restarted on each progress report. When the reported cache
            // is None, the load is over: the timer is stopped and FinishedCache completes
            // start-up.
            quoteStaticBar1.Hide();
            miOperateState.Caption = "正在等待数据回应,请稍后.";
           
            miMarquee.Visibility = BarItemVisibility.Always;
            // The marquee text is a resource looked up by enum name, for example
            // "CacheType_MarketDetail" for CacheType.MarketDetail.
            miMarquee.EditValue = Zalrilia.Apis.Properties.Resources.ResourceManager.GetString( "CacheType_" + m_CurrentCache );
            timer2.Stop();
            timer2.Start();

            if ( m_CurrentCache == CacheType.None )
            {
                timer2.Stop();
                FinishedCache();
            }
        }

        /// <summary>
        /// Clears the marquee, marks the status as ready, and then runs InitModule. Every completed
        /// cache load therefore passes through InitModule, though most of it runs only once.
        /// </summary>
        private void FinishedCache()
        {
            miMarquee.Visibility = BarItemVisibility.Never;
            miMarquee.EditValue = null;
            miOperateState.Caption = "就绪";
            InitModule();
        }

        #endregion
        #region 行情菜单事件
        private void miQuoteMenu_ItemClick( object sender, ItemClickEventArgs e )
        {
            // Caption and Description were set in InitQuoteMenu as the menu title and the
            // ComboFilter expression.
            QuoteListEntry( e.Item.Caption, e.Item.Description );
        }

        private void QuoteListEntry( string title, string filter )
        {
            ShowMdi( QuoteListManager.OpenQuoteList( title, filter ) );
        }
        #endregion

        #region 导航菜单
        /// <summary>
        /// Switching MDI tabs refreshes which toolbar and navigation buttons apply to the newly
        /// active child.
        /// </summary>
        private void xtraTabbedMdiManager1_SelectedPageChanged( object sender, EventArgs e )
        {
            ResetCurrentPageOperate();
        }

        private void miGoForword_ItemClick( object sender, ItemClickEventArgs e )
        {
            // Both navigation interfaces are checked separately, so a child that implements both
            // receives both calls.
            if ( ActiveMdiChild is IWebNavigate )
            {
                IWebNavigate nav = ( IWebNavigate )ActiveMdiChild;
                nav.GoForward();
            }
            if ( ActiveMdiChild is IWebNavigateFistPage )
            {
                IWebNavigateFistPage nav = ( IWebNavigateFistPage )ActiveMdiChild;
                nav.GoForward();
            }
        }

        private void miGoBack_ItemClick( object sender, ItemClickEventArgs e )
        {
            if ( ActiveMdiChild is IWebNavigate )
            {
                IWebNavigate nav = ( IWebNavigate )ActiveMdiChild;
                nav.GoBack();
            }
            if ( ActiveMdiChild is IWebNavigateFistPage )
            {
                IWebNavigateFistPage nav = ( IWebNavigateFistPage )ActiveMdiChild;
                nav.GoBack();
            }
        }

        private void barButtonItem2_ItemClick( object sender, ItemClickEventArgs e )
        {
            SystemFristPageFrom firstPage = InfoManager.OpenNagetive();
            ShowMdi( firstPage );
        }

        private void info_Navigated( object sender, EventArgs e )
        {
            ResetCurrentPageOperate();
        }

        private void info_NavigatedFistPage( object sender, EventArgs e )
        {
            ResetCurrentPageOperate();
        }

        /// <summary>
        /// 更改当前页面的操作菜单状态
        /// </summary>
        private void ResetCurrentPageOperate()
        {
            // Chooses the toolbar for the active MDI child. Interfaces are tested in a fixed order
            // and the first match returns, so a child that implements several gets the toolbar of
            // the earliest one. The matching toolbar follows the ToolBarVisible option and the
            // others are hidden. With no active child, or an unmatched type, the code falls
            // through to hide every toolbar.
            if ( ActiveMdiChild != null )
            {
                if ( ActiveMdiChild is IWebNavigate )
                {
                    IWebNavigate nav = ( IWebNavigate )ActiveMdiChild;
                    barWebBrowser.Visible = ApplicationOptions.Default.ToolBarVisible;
                    chkTools.Checked = ApplicationOptions.Default.ToolBarVisible;
                    barQuoteListOperator.Visible = false;
                    barQuoteView.Visible = false;
                    barQuoteDetail.Visible = false;               
                    barDrawLine.Visible = false;
                    // Back and forward buttons follow the page's own history state each time this
                    // runs.
                    miGoBack.Enabled = nav.CanGoBack;
                    miGoForword.Enabled = nav.CanGoForward;
                    barMulitView.Visible = false;

                    // Each of the three web buttons is shown only when the module permission
                    // string contains one of the codes tested for it.
                    if ( PremissionHelper.ModulePremission.Contains( "027002," )
                        || PremissionHelper.ModulePremission.Contains( "027002," ) )
                    {
                        barNewAppraise.Visibility = BarItemVisibility.Always;
                    }
                    else
                    {
                        barNewAppraise.Visibility = BarItemVisibility.Never;
                    }

                    if ( PremissionHelper.ModulePremission.Contains( "027001," )
                        || PremissionHelper.ModulePremission.Contains( "027004," ) )
                    {
                        barNewDataCenter.Visibility = BarItemVisibility.Always;
                    }
                    else
                    {
                        barNewDataCenter.Visibility = BarItemVisibility.Never;
                    }

                    if ( PremissionHelper.ModulePremission.Contains( "027003," )
                        || PremissionHelper.ModulePremission.Contains( "027007," ) )
                    {
                        barNewF10.Visibility = BarItemVisibility.Always;
                    }
                    else
                    {
                        barNewF10.Visibility = BarItemVisibility.Never;
                    }
                    return;
                }
                else if ( ActiveMdiChild is IWebNavigateFistPage )
                {
                    IWebNavigateFistPage nav = ( IWebNavigateFistPage )ActiveMdiChild;
                    barWebBrowser.Visible = ApplicationOptions.Default.ToolBarVisible;
                    chkTools.Checked = ApplicationOptions.Default.ToolBarVisible;
                    barQuoteListOperator.Visible = false;
                    barQuoteView.Visible = false;
                    barQuoteDetail.Visible = false;               
                    barDrawLine.Visible = false;
                    miGoBack.Enabled = nav.CanGoBack;
                    miGoForword.Enabled = nav.CanGoForward;
                    barMulitView.Visible = false;
                    return;
                }
                else if ( ActiveMdiChild is IQuoteListOperate )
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
                else if ( ActiveMdiChild is IQuoteDetailOperate )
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
                else if (ActiveMdiChild is IMulitViewOperate)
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
                else if ( ActiveMdiChild is IQuoteViewOperate )
                {
                    IQuoteViewOperate quoteViewOperate = ( IQuoteViewOperate )ActiveMdiChild;
                    barQuoteView.Visible = ApplicationOptions.Default.ToolBarVisible;
                    chkTools.Checked = ApplicationOptions.Default.ToolBarVisible;

                    // The draw-line bar is shown only for one-minute or timeshare cycles, and only
                    // while the line option is checked. Any other cycle hides it.
                    if ( quoteViewOperate.CurrCycleType == CycleType.oneMin || quoteViewOperate.CurrCycleType == CycleType.Timeshare )
                    {
                        if ( bckLine.Checked )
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
                    // Rebuilds the cycle menu from the active view's current cycle after the
                    // toolbars are set.
                    InitCycMenu( quoteViewOperate );
                    return;
                }
            }
            // Fallback when no active child matched any interface, so every toolbar is hidden.
            barMulitView.Visible = false;
            barWebBrowser.Visible = false;
            barQuoteListOperator.Visible = false;
            barQuoteView.Visible = false;
            barQuoteDetail.Visible = false;            
            barDrawLine.Visible = false; 
        }


        private void miRefrush_ItemClick( object sender, ItemClickEventArgs e )
        {
            if ( ActiveMdiChild is IWebNavigate )
            {
                IWebNavigate nav = ( IWebNavigate )ActiveMdiChild;
                nav.RefreshNavigate();
            }
            if ( ActiveMdiChild is IWebNavigateFistPage )
            {
                IWebNavigateFistPage nav = ( IWebNavigateFistPage )ActiveMdiChild;
                nav.RefreshNavigate();
            }
        }
        #endregion
        #region 切换工具菜单显示
        /// <summary>
        /// Shows or hides the status bar and quote bar together and saves the choice. When the news
        /// bar is visible, the news lane moves by the news bar's height to stay clear of the status
        /// area. Example: with height 24, a lane at Y=601 moves to 625 when hiding and back to 601
        /// when showing.
        /// </summary>
        private void chkStatusBar_CheckedChanged( object sender, ItemClickEventArgs e )
        {
            barStatus.Visible = chkStatusBar.Checked;
            quoteStaticBar1.Visible = chkStatusBar.Checked;
            ApplicationOptions.Default.StatusBarVisible = chkStatusBar.Checked;
            ISupportXtraAnimation animationProvider = barNewsRect;
            if ( chkStatusBar.Checked )
            {
                if ( barNewsRect.Visible )
                {
                    quoteNewsLane1.Location = new Point( quoteNewsLane1.Location.X, quoteNewsLane1.Location.Y - animationProvider.OwnerControl.Height );
                }
            }
            else
            {
                if ( barNewsRect.Visible )
                {
                    quoteNewsLane1.Location = new Point( quoteNewsLane1.Location.X, quoteNewsLane1.Location.Y + animationProvider.OwnerControl.Height );
                }

            }
        }
        private void chkTools_CheckedChanged( object sender, ItemClickEventArgs e )
        {
            SetToolBarVisible( chkTools.Checked );
        }

        /// <summary>
        /// Sets three toolbars and stores the option. ResetCurrentPageOperate then hides any of
        /// them that do not fit the active child, and sets the detail and multi-view bars as well.
        /// </summary>
        private void SetToolBarVisible( bool visible )
        {
            barQuoteListOperator.Visible = visible;
            barQuoteView.Visible = visible;
            barWebBrowser.Visible = visible;
            ApplicationOptions.Default.ToolBarVisible = visible;
            ResetCurrentPageOperate();
        }
        #endregion

        #region 主菜单
        private void miClose_ItemClick( object sender, ItemClickEventArgs e )
        {
            this.Close();
        }

        private void miOption_ItemClick( object sender, ItemClickEventArgs e )
        {
            UserManager.ShowOptionDialog( this );
        }

        #endregion
        #region 行情列表操作菜单
        private void miQuoteListPrev_ItemClick( object sender, ItemClickEventArgs e )
        {
            // List navigation reaches the active child only if it implements IQuoteListOperate.
            // For any other child the click does nothing.
            if ( ActiveMdiChild is IQuoteListOperate )
            {
                IQuoteListOperate operated = ( IQuoteListOperate )ActiveMdiChild;
                operated.MovePrev();

            }
        }

        private void miQuoteListFirstPage_ItemClick( object sender, ItemClickEventArgs e )
        {
            if ( ActiveMdiChild is IQuoteListOperate )
            {
                IQuoteListOperate operated = ( IQuoteListOperate )ActiveMdiChild;
                operated.MoveFirst();
            }
        }

        private void miQuoteListPrevPage_ItemClick( object sender, ItemClickEventArgs e )
        {
            if ( ActiveMdiChild is IQuoteListOperate )
            {
                IQuoteListOperate operated = ( IQuoteListOperate )ActiveMdiChild;
                operated.MovePrevPage();
            }
        }

        private void miQuoteListNextPage_ItemClick( object sender, ItemClickEventArgs e )
        {
            if ( ActiveMdiChild is IQuoteListOperate )
            {
                IQuoteListOperate operated = ( IQuoteListOperate )ActiveMdiChild;
                operated.MoveNextPage();
            }
        }

        private void miQuoteListNext_ItemClick( object sender, ItemClickEventArgs e )
        {
            if ( ActiveMdiChild is IQuoteListOperate )
            {
                IQuoteListOperate operated = ( IQuoteListOperate )ActiveMdiChild;
                operated.MoveNext();
            }
        }

        private void miQuoteListLastPage_ItemClick( object sender, ItemClickEventArgs e )
        {
            if ( ActiveMdiChild is IQuoteListOperate )
            {
                IQuoteListOperate operated = ( IQuoteListOperate )ActiveMdiChild;
                operated.MoveLast();
            }
        }


        #endregion

        /// <summary>
        /// The clicked item's Tag must hold a boxed BarDockStyle, because any other value makes the
        /// cast throw. The style is applied to five toolbars, not the draw-line bar, and saved as
        /// the toolbar mode.
        /// </summary>
        private void barToolVisible_ItemClick( object sender, ItemClickEventArgs e )
        {
            BarDockStyle style = ( BarDockStyle )e.Item.Tag;
            barQuoteListOperator.DockStyle = style;
            barQuoteView.DockStyle = style;
            barWebBrowser.DockStyle = style;
            barQuoteDetail.DockStyle = style;
            barMulitView.DockStyle = style;
            ApplicationOptions.Default.ToolBarMode = style;
        }

        private void MainForm_FormClosed( object sender, FormClosedEventArgs e )
        {
            // Static bar events are unregistered before the application shuts down.
            StaticBarManager.UnregistEvent();
            // When the application may quit normally, it exits through Application.Exit and
            // ExitThread. Otherwise Environment.Exit ends the process with the current exit code.
            if(Application.AllowQuit)
            {
                Application.Exit();
                Application.ExitThread();
                return;
            }
            Environment.Exit(Environment.ExitCode);
            Application.ExitThread();
        }
    }
}
