/*
 * Main-window partial class that wires the form to application-wide manager events and turns what
 * those events report into MDI windows, toolbar and layout state. The constructor builds the
 * controls, applies the branding icon and title, starts timer1 and attaches every handler through
 * RegistEvents; UnregistEvents detaches the same set. Goods-open, pipe and news events each end in
 * ShowMdi with a form built by a view manager. Network events from the quote server drive the
 * relogin countdown form on the UI thread. A self-rearming timer polls LinkerManager's status
 * table and swaps the link indicator image.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Helpers;
using DevExpress.XtraTabbedMdi;

using Zalrilia.Apis.Cache;
using Zalrilia.Apis.Configuration;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Information;
using Zalrilia.Apis.Management;
using Zalrilia.Apis.Users;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.QuoteView;
using Zalrilia.Apis.QuoteList;
using Zalrilia.Apis.QuoteScout;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.PlusView;
using Zalrilia.Apis.TradeDetail;
using Zalrilia.Apis.QuoteDataOperate;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Handle;
using Zalrilia.Apis.ExportQuote;
using Zalrilia.Diagnostics;

namespace Zalrilia.Apis.Windows
{
	/// <summary>
	/// The Main Form.
	/// </summary>
	public partial class MainForm : Form
	{
        #region 全局变量
        /// <summary>
        /// Permission flag for the form, starting false.
        /// </summary>
        private bool initPremission = false;
        /// <summary>
        /// Holds the last command from TradePipeManager_Received until DoPipeCommand reads it, so
        /// the command reaches the UI thread through a field rather than a parameter.
        /// </summary>
        private PipeCommandEventArgs PipeCommand = null;        // 命令
        /// <summary>
        /// Cache mode tracked by the form, starting at CacheSave.
        /// </summary>
        private CacheType m_CurrentCache = CacheType.CacheSave;
        private Image printImage = null;

        #endregion


        #region 事件

        /// <summary>
        /// Handlers are kept in the component's Events list under the ready key rather than in a
        /// delegate field, so adding or removing them only touches that shared list.
        /// </summary>
        public event EventHandler Ready
        {
            add { Events.AddHandler(ready, value); }
            remove { Events.RemoveHandler(ready, value); }
        }
        #endregion

        private QuoteLinkOutTimeForm linkOutTimeForm;
        //行情预警窗口
        private ConditionVigilanceForm ConditionVigilance = null;
        #region 构造
        /// <summary>
		/// MainForm cotr.
		/// </summary>
		public MainForm()
		{
            // Controls must exist before the icon, title, timer and event handlers below can reach
            // them.
            InitializeComponent();

            // Icon and title come from ApplicationParamater.NominalInfo, not from designer
            // settings.
            this.Icon = ApplicationParamater.NominalInfo.ApplicationIcon;
            this.Text = ApplicationParamater.NominalInfo.MainFormText;
            // Starts the link-status polling; each tick checks once and then rearms the timer.
            this.timer1.Enabled = true;
            // Handlers are attached only after the controls exist, so an event raised at once
            // finds the bars and menu items in place.
            RegistEvents();
		}

       
        /// <summary>
        /// Every line here has a matching removal in UnregistEvents; when adding a subscription,
        /// add its removal there too, or the manager keeps this form referenced.
        /// </summary>
        private void RegistEvents()
        {
            TradePipeManager.Received += new EventHandler<PipeCommandEventArgs>(TradePipeManager_Received);
            QuoteGoodsManager.GoodsOpen += new EventHandler<QuoteGoodsEventArgs>(GoodsManager_GoodsOpen);
            QuoteGoodsManager.AHGoodsOpen += new EventHandler<AHQuoteGoodsEventArgs>(QuoteGoodsManager_AHGoodsOpen);
            CacheManager.ProgressChanged += new EventHandler<CacheProgressEventArgs>(CacheManager_Progress);
            UserManager.UserOptionsChanged += new EventHandler(UserManager_UserOptionsChanged);
            NewsManager.OpenUrl += new EventHandler<UriEventArgs>(NewsManager_OpenUrl);
            LinkerManager.NetEvents += new EventHandler<ClientNetEventArgs>(LinkerManager_NetEvents);
            
        }
        //检查连接状态
        void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is turned off for the length of the check and turned back on at its end,
            // so a slow check can't be re-entered by the next tick.
            timer1.Enabled = false;
            IsConnectionState();
        }

        private void IsConnectionState()
        {
            // The status dictionary's lock is held for the whole scan and the image update, so the
            // dictionary is not enumerated while it is being locked elsewhere.
            lock (LinkerManager.linkerStatus)
            {
                Dictionary<int, LinkerStatus> dic = LinkerManager.linkerStatus;
                // The link counts as up unless some non-null entry reports IsEnabled false. A null
                // or empty dictionary therefore gives up. Example: three linkers with the second
                // disabled gives false at the second entry, and the loop stops there.
                bool result = true;
                if (dic != null && dic.Count > 0)
                {
                    foreach (KeyValuePair<int, LinkerStatus> pair in dic)
                    {
                        if (pair.Value != null && !pair.Value.IsEnabled)
                        {
                            result = false;
                            break;
                        }
                    }
                }
                // barButtonItem4 is the link indicator: image 0 means every linker is enabled,
                // image 1 means at least one is not.
                if (result)
                {
                    this.barButtonItem4.ImageIndex = 0;
                }
                else
                {
                    this.barButtonItem4.ImageIndex = 1;
                }
                // Rearms the timer for the next poll.
                this.timer1.Enabled = true;
            }
            
        }

        /// <summary>
        /// InfoManager builds a web page form for the requested URI, and that form is shown as an
        /// MDI child.
        /// </summary>
        void NewsManager_OpenUrl(object sender, UriEventArgs e)
        {
            ShowMdi(InfoManager.OpenWebSite(e.Uri));
        }

        /// <summary>
        /// Brings the window in line with the saved user options. PerformClick raises each menu
        /// item's own click handling, so layouts are applied by the same code as a user's click.
        /// </summary>
        void UserManager_UserOptionsChanged(object sender, EventArgs e)
        {
            // Layout modes 0, 1, 2 and 4 map to miCarry, miHo, miVert and miNagvit. Any other
            // value leaves the current layout as it is.
            switch(ApplicationOptions.Default.MdiLayoutMode)
            {
                case 0:
                    miCarry.PerformClick();
                    break;
                case 1:
                    miHo.PerformClick();
                    break;
                case 2:
                    miVert.PerformClick();
                    break;
                case 4:
                    miNagvit.PerformClick();
                    break;
                default:
                    break;
            }

            // Left, Top and Right choose the matching toolbar-position item. Any other dock style
            // changes nothing.
            switch (ApplicationOptions.Default.ToolBarMode)
            {
                case BarDockStyle.Left:
                    barToolLeft.PerformClick();
                    break;
                case BarDockStyle.Top:
                    barToolTop.PerformClick();
                    break;
                case BarDockStyle.Right:
                    barToolRight.PerformClick();
                    break;
                default:
                    break;
            }

            chkTools.Checked = ApplicationOptions.Default.ToolBarVisible;
            chkStatusBar.Checked = ApplicationOptions.Default.StatusBarVisible;
            miNewWindowsOpen.Checked = ApplicationOptions.Default.QuoteView.OpenMode == QuoteViewOpenMode.NewWindows;
            // Allowing every dock side first lets the saved DockStyle be applied whatever side it
            // names.
            barDrawLine.CanDockStyle = BarCanDockStyle.All;
            barDrawLine.DockStyle = ApplicationOptions.Default.QuoteView.DrawLineDockStyle;
            // If the module permission list is null or lacks that module code, the news-bar option
            // is forced off, and the saved option itself is changed before the check item mirrors
            // it.
            if (PremissionHelper.ModulePremission == null || !PremissionHelper.ModulePremission.Contains("030015"))
            {
                ApplicationOptions.Default.NewsBarVisible = false;
            }
            barNewsRolling.Checked = ApplicationOptions.Default.NewsBarVisible;

            // Passes the left and right axis visibility options to QuoteChartManager in one call.
            Zalrilia.Apis.CommonControl.Quote.QuoteChartManager.SetAxisShow(ApplicationOptions.Default.QuoteView.LeftAxis, ApplicationOptions.Default.QuoteView.RightAxis);
        }

        /// <summary>
        /// Removal works with new delegate instances because delegates compare equal when their
        /// target and method match. Each line undoes the same line in RegistEvents.
        /// </summary>
        private void UnregistEvents()
        {
            TradePipeManager.Received -= new EventHandler<PipeCommandEventArgs>(TradePipeManager_Received);
            QuoteGoodsManager.GoodsOpen -= new EventHandler<QuoteGoodsEventArgs>(GoodsManager_GoodsOpen);
            QuoteGoodsManager.AHGoodsOpen -= new EventHandler<AHQuoteGoodsEventArgs>(QuoteGoodsManager_AHGoodsOpen);
            CacheManager.ProgressChanged -= new EventHandler<CacheProgressEventArgs>(CacheManager_Progress);
            UserManager.UserOptionsChanged -= new EventHandler(UserManager_UserOptionsChanged);
            NewsManager.OpenUrl -= new EventHandler<UriEventArgs>(NewsManager_OpenUrl);
            LinkerManager.NetEvents -= new EventHandler<ClientNetEventArgs>(LinkerManager_NetEvents);
        }

        /// <summary>
        /// Starts true. LinkerManager_NetEvents sets it true on Connected or ReConnected and false
        /// on ReConnecting or TimeOut.
        /// </summary>
        private bool IsEnadble = true;
        private void LinkerManager_NetEvents(object sender, ClientNetEventArgs e)
        {
            // Only quote-server events count here. Events with no ServerInfo or for other server
            // types return at once.
            if (e.ServerInfo==null||e.ServerInfo.ServerType!=ServerType.Quote)
            {
                return;
            }
            // ReConnecting only clears the flag. TimeOut also opens or restarts the relogin
            // countdown. Both connected states close any countdown. Any other state is ignored.
            switch (e.ClientNetState)
            {
                case ClientNetState.ReConnected:IsEnadble = true;
                                                // The event can arrive off the UI thread, so the
                                                // relogin form is touched through Invoke on the UI
                                                // thread, and the caller waits for it; not before
                                                // the window has a handle, which Invoke needs.
                                                if (IsHandleCreated) this.Invoke(new MethodInvoker(CloseReLoginCountTime));
                                               break;
                // No UI work while reconnecting; the countdown starts only on TimeOut.
                case ClientNetState.ReConnecting: IsEnadble = false;
                                                   break;
                // A timeout marshals NotifyReLogin to the UI thread, as the reconnect cases do
                // with CloseReLoginCountTime.
                case ClientNetState.TimeOut: IsEnadble = false;
                                             if (IsHandleCreated) this.Invoke(new MethodInvoker(NotifyReLogin));
                                              break;
                // A fresh connection is handled like a reconnection: the flag is set and any
                // pending countdown is closed.
                case ClientNetState.Connected:IsEnadble = true;
                                                if (IsHandleCreated) this.Invoke(new MethodInvoker(CloseReLoginCountTime));
                                               break;
            }
        }

        /// <summary>
        /// Runs on the UI thread. It stops the countdown and drops the reference, so the next
        /// timeout builds a new form.
        /// </summary>
        private void CloseReLoginCountTime()
        {
            if (reLoginForm != null)
            {
                reLoginForm.CloseCountTime();
                reLoginForm = null;
            }
        }

        /// <summary>
        /// Null means no relogin countdown is active. NotifyReLogin creates it and
        /// CloseReLoginCountTime clears it.
        /// </summary>
        private ReLoginFrom reLoginForm;
        /// <summary>
        /// If no form exists, a new one is created. If one exists and its countdown has run out,
        /// its request flag is cleared and its timer is reset. A form still counting down is left
        /// alone.
        /// </summary>
        private void NotifyReLogin()
        {
            if (reLoginForm != null)
            {
                if (reLoginForm.IsCountTimeOut())
                {
                    reLoginForm.IsSendedRequest = false;
                    reLoginForm.ReSetTime();
                }
            }
            else
            {
                reLoginForm = new ReLoginFrom();
            }
        }               
        
        #endregion

        /// <summary>
        /// The command is stored before dispatch because DoPipeCommand takes no arguments. Invoke
        /// blocks the pipe thread until the UI thread has handled it.
        /// </summary>
        private void TradePipeManager_Received(object sender, PipeCommandEventArgs e)
        {
            PipeCommand = e;
            // With no window handle yet, or already on the UI thread, the command runs directly on
            // the calling thread.
            if (this.IsHandleCreated && this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(DoPipeCommand));
            }
            else
            {
                DoPipeCommand();
            }
        }

        /// <summary>
        /// Acts on PipeCommand by its Command value. Unknown commands are ignored.
        /// </summary>
        private void DoPipeCommand()
        {
            if (PipeCommand != null)
            {
                switch (PipeCommand.Command)
                {
                    // The window is set to Normal first so the new Bounds apply. Bounds comes from
                    // the command's Tag, which this case casts to a Rectangle. Only this case
                    // clears the stored command afterward.
                    case TradeNamedPipeCommand.ShowForm:
                        this.WindowState = FormWindowState.Normal;
                        this.Bounds = (Rectangle)PipeCommand.Tag;
                        PipeCommand = null;
                        break;
                    case TradeNamedPipeCommand.OpenGoods:
                        // The Tag must be a QuoteGoods; otherwise the command shows nothing.
                        QuoteGoods qg = PipeCommand.Tag as QuoteGoods;
                        if (qg != null)
                        {
                            ShowMdi(QuoteViewManager.Open(qg));
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Opens a quote view for the goods, passing the goods list and index along, and shows the
        /// view as an MDI child.
        /// </summary>
        private void GoodsManager_GoodsOpen(object sender, QuoteGoodsEventArgs e)
        {
            Form viewForm = null;
            // A cycle of -1 selects the QuoteViewManager.Open overload without a cycle. Any other
            // value is passed through as the chart cycle.
            if ((int)e.Cycle != -1)
            {
                viewForm = QuoteViewManager.Open(e.Goods, e.Cycle, e.GoodsList, e.GoodsIndex);
            }
            else
            {
                viewForm = QuoteViewManager.Open(e.Goods, e.GoodsList, e.GoodsIndex);
            }
            ShowMdi(viewForm);
        }

        /// <summary>
        /// Nothing opens unless both the goods and the goods list are present.
        /// </summary>
        private void QuoteGoodsManager_AHGoodsOpen(object sender, AHQuoteGoodsEventArgs e)
        {
            Form viewForm = null;
            Form AbViewForm = null;
            if (e.Goods != null && e.GoodsList != null)
            {
                // Goods whose HGoods sort is Joint open the AB quote view and return early. All
                // other goods open the standard Plus quote view.
                if (e.Goods.HGoods.Sort == GoodsType.Joint)
                {
                    AbViewForm = PlusManager.OpenABQuoteView(e.Goods, e.GoodsList, e.GoodsIndex);
                    ShowMdi(AbViewForm);
                    return;
                }
                viewForm = PlusManager.OpenQuoteView(e.Goods, e.GoodsList, e.GoodsIndex);
                ShowMdi(viewForm);
            }
        }

        #region 控件
        /// <summary>
        /// Components used by this partial class: barButtonItem4 is the link indicator, timer1
        /// drives the link poll, and the layout, toolbar and news check items are driven from the
        /// user options.
        /// </summary>
        private IContainer components;
        private BarManager barManager1;
        private Bar barQuoteView;
        private Bar barMainMenu;
        private Bar barStatus;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private XtraTabbedMdiManager xtraTabbedMdiManager1;
        private BarSubItem miSystem;
        private BarStaticItem miWelcome;
        private BarSubItem miGold;
        private BarSubItem miForex;
        private BarSubItem miHelper;
        private BarStaticItem miUserName;
        private Bar barWebBrowser;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private BarSubItem miHKStock;
        private BarSubItem miDStock;
        private BarSubItem miFutures;
        private BarSubItem miNews;
        private BarSubItem miData;
        private BarSubItem miEconomyIndex;
        private BarSubItem miAnalisys;
        private BarSubItem miTools;
        private BarStaticItem miOperateState;
        private RepositoryItemProgressBar repositoryItemProgressBar1;
        private BarEditItem miMarquee;
        private RepositoryItemMarqueeProgressBar repositoryItemMarqueeProgressBar1;
        private BarSubItem miQuote;
        private BarSubItem miRanking;
        private BarSubItem miAHShares;
        private BarSubItem miOptional;
        private BarButtonItem barButtonItem1;
        private BarSubItem miStockIndexFutures;
        private BarSubItem miForexFutures;
        private BarSubItem miGoldFutures;
        private BarSubItem miMetalFutures;
        private BarSubItem miAgriculturalFutures;
        private BarSubItem miEnergyChemicalFutures;
        private BarSubItem miHotPate;
        private BarButtonItem miGoBack;
        private BarButtonItem miGoForword;
        private Bar barQuoteListOperator;
        private BarButtonItem barButtonItem2;
        private BarButtonItem miRefrush;
        private BarCheckItem chkTools;
        private BarCheckItem chkStatusBar;
        private BarSubItem barSubItem1;
        private BarButtonItem barButtonItem3;
        private BarButtonItem miOption;
        private BarButtonItem miClose;
        private BarButtonItem barButtonItem6;
        private BarButtonItem barButtonItem7;
        private BarButtonItem barButtonItem8;
        private BarButtonItem barButtonItem9;
        private BarButtonItem barButtonItem10;
        private BarButtonItem barButtonItem11;
        private BarButtonItem barButtonItem12;
        private BarButtonItem miCaijing;
        private BarButtonItem barButtonItem14;
        private BarButtonItem barButtonItem15;
        private BarButtonItem barButtonItem16;
        private BarButtonItem barButtonItem17;
        private BarButtonItem barButtonItem18;
        private BarButtonItem barButtonItem19;
        private BarButtonItem barButtonItem20;
        private BarButtonItem barButtonItem21;
        private BarButtonItem barButtonItem22;
        private BarButtonItem barButtonItem23;
        private BarButtonItem barButtonItem24;
        private BarButtonItem barButtonItem25;
        private BarButtonItem barButtonItem26;
        private BarButtonItem barButtonItem27;
        private BarButtonItem barButtonItem28;
        private BarButtonItem barButtonItem30;
        private BarButtonItem miCompanySite;
        private BarButtonItem barButtonItem31;
        private BarButtonItem miCheckUpdate;
        private BarButtonItem barButtonItem29;
        private BarSubItem miABShares;
        private BarButtonItem barButtonItem34;
        private BarButtonItem barButtonItem5;
        private BarButtonItem barButtonItem35;
        private PopupMenu popupMainGoodsOperate;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        /// <summary>
        /// Link indicator whose ImageIndex IsConnectionState sets to 0 or 1.
        /// </summary>
        private BarButtonItem barButtonItem4;
        private RepositoryItemComboBox repositoryItemComboBox1;
        private BarButtonItem miQuoteListFirstPage;
        private BarButtonItem miQuoteListPrevPage;
        private BarButtonItem miQuoteListPrev;
        private BarButtonItem miQuoteListNext;
        private BarButtonItem miQuoteListNextPage;
        private BarButtonItem miQuoteListLastPage;
        private BarSubItem barSubItem3;
        /// <summary>
        /// barToolLeft, barToolTop and barToolRight are clicked by UserManager_UserOptionsChanged
        /// according to ToolBarMode.
        /// </summary>
        private BarCheckItem barToolLeft;
        private BarCheckItem barToolTop;
        private BarCheckItem barToolRight;
        private BarButtonItem barButtonItem32;
        private Bar barDrawLine;
        private BarButtonItem barButtonItem36;
        private BarButtonItem barButtonItem37;
        private BarButtonItem barButtonItem38;
        private BarButtonItem barButtonItem39;
        private BarButtonItem barButtonItem40;
        private BarButtonItem barButtonItem41;
        private BarButtonItem barButtonItem42;
        private BarButtonItem barButtonItem43;
        private BarButtonItem barButtonItem44;
        private BarButtonItem barButtonItem45;
        private BarButtonItem barButtonItem46;
        private BarButtonItem barButtonItem47;
        private BarButtonItem barButtonItem48;
        private BarButtonItem barButtonItem49;
        private BarButtonItem barButtonItem50;
        private BarButtonItem barButtonItem51;
        private BarButtonItem barButtonItem52;
        private BarButtonItem barButtonItem53;
        private BarButtonItem barButtonItem54;
        private BarButtonItem barButtonItem55;
        private Bar barQuoteDetail;
        private BarButtonItem miQuoteDetailPrevPage;
        private BarButtonItem miQuoteDetailNextPage;
        private QuoteStaticBar quoteStaticBar1;
        private BarButtonItem btnF10;
        private BarButtonItem btnF11;
        private BarButtonItem btnExportDate;
        private BarButtonItem miUserPlateSetup;
        private BarButtonItem miStaticIndexSetup;
        private BarButtonItem btnMinuteTikView;
        private BarButtonItem btnKLineView;
        private BarButtonItem btnOnLineView;
        private BarCheckItem bckLine;
        private BarSubItem barSubItem4;
        private BarCheckItem barCheckItem1;
        private BarCheckItem barCheckItem2;
        private BarCheckItem barCheckItem3;
        private BarCheckItem barCheckItem4;
        private BarButtonItem barButtonItem56;
        private BarButtonItem barButtonItem57;
        private BarButtonItem barButtonItem58;
        private BarButtonItem barButtonItem59;
        private BarButtonItem barButtonItem60;
        private BarButtonItem barButtonItem61;
        private BarButtonItem barNewF10;
        private BarButtonItem barNewDataCenter;
        private BarButtonItem barNewAppraise;
        private BarButtonItem mi_QuoteRelevance;
        private BarButtonItem btnExportFJ;
        private BarButtonItem miAddoptional;
        private BarButtonItem miQuoteRelevance;
        private BarButtonItem miToolRelevance;
        private BarSubItem barSubItem2;
        private BarCheckItem miSetDrawLeft;
        private BarCheckItem miSetDrawTop;
        private BarCheckItem MiSetDrawRight;
        private BarCheckItem miSetDrawInit;
        private BarButtonItem miMoveChart;
        private BarCheckItem miSetDrawBottom;
        private BarSubItem miHCate;
        private BarSubItem miDCate;
        private BarSubItem miOpenFontStyle;
        private BarButtonItem mCounter;
        private BarButtonItem mQuoteExport;
        private RepositoryItemTextEdit repositoryItemTextEdit2;
        private BarEditItem miFontStyleChanger;
        private RepositoryItemRadioGroup repositoryItemRadioGroup1;
        private BarButtonItem mQuoteOptional;
        private BarButtonItem mrelatingPrice;
        private BarButtonItem barArtAnalyse;
        private BarButtonItem barButtonItem33;
        private BarButtonItem QuoteMinuteTikView;
        private BarSubItem barSubItem6;
        /// <summary>
        /// miCarry, miHo, miVert and miNagvit are clicked for MdiLayoutMode values 0, 1, 2 and 4.
        /// </summary>
        private BarCheckItem miCarry;
        private BarCheckItem miHo;
        private BarCheckItem miVert;
        private BarCheckItem miNagvit;
        private BarButtonItem miDelegateStart;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem miCurrClose;
        private ToolStripMenuItem miCloseRest;
        private DefaultBarAndDockingController defaultBarAndDockingController1;
        /// <summary>
        /// Checked when the quote view open mode is NewWindows.
        /// </summary>
        private BarCheckItem miNewWindowsOpen;
        private Bar barNewsRect;
        private BarCheckItem miNewsBar;
        private Bar barMulitView;
        private BarCheckItem barFourStock;
        private BarCheckItem barSixStock;
        private BarCheckItem barNineStock;
        private BarButtonItem barPreviousPage;
        private BarButtonItem barNextPage;
        private BarButtonItem barMutliStock;
        private BarButtonItem barMultiStockMinuteTik;
        private BarButtonItem barMutiStockKLine;
        private BarButtonItem barButtonItem13;
        private BarButtonItem barButtonItem62;
        private BarButtonItem barButtonItem63;
        private BarButtonItem barButtonItem64;
        private BarButtonItem barButtonItem65;
        private BarButtonItem barButtonItem66;
        private BarButtonItem barButtonItem67;
        private BarButtonItem barButtonItem68;
        private BarButtonItem barButtonItem69;
        private BarButtonItem barButtonItem70;
        private BarButtonItem barButtonItem71;
        private BarButtonItem barButtonItem72;
        private BarButtonItem barButtonItem73;
        private BarButtonItem barButtonItem74;
        private BarButtonItem barButtonItem75;
        private BarButtonItem barButtonItem76;
        private BarButtonItem barlistOpenMutilStock;
        /// <summary>
        /// Enabled in the constructor. Its tick turns it off, runs the link check, and the check
        /// turns it back on.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private BarButtonItem btnNewColligate;
        private BarSubItem barSubItem5;
        private BarButtonItem barButtonItem77;
        private BarButtonItem barButtonItem78;
        private RollingNewsBar quoteNewsLane1;
        private BarSubItem barNewsbar;
        private BarCheckItem barNewsButtom;
        /// <summary>
        /// Mirrors NewsBarVisible after the permission check has had a chance to force that option
        /// off.
        /// </summary>
        private BarCheckItem barNewsRolling;
        private BarButtonItem btnConditSelecedHK;
        private BarButtonItem btnQueryCCBC;
        private BarButtonItem btnQueryDerivatives;
        private BarButtonItem miPrint2File;
        private BarCheckItem chkBlack2White;
        private Bar barPrint;
        private BarButtonItem barButtonItem80;
        private BarButtonItem barButtonItem81;
        private BarButtonItem barButtonItem79;
        private BarSubItem barSubItem7;
        private BarButtonItem miPrintPreview;
        private BarButtonItem barHKStockDataDistll;
        private BarButtonItem btnDomesticDistll;
        private BarButtonItem barAHYJ;
        private BarButtonItem barAHFS;
        private BarButtonItem barButtonItem82;
        private System.Windows.Forms.Timer timer2;
        private BarButtonItem barABYJ;
        private BarButtonItem barABFS;
        private BarCheckItem barDrawOnOff;
        private BarButtonItem barInvestLog;
        private BarButtonItem barRadar;
        private BarButtonItem barConditon;
        private BarButtonItem barMainWatch;
        private ImageList imageList1;
        private BarButtonItem btAddGoods;
        #endregion
    }
}
