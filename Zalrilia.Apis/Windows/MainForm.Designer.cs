using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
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
using Zalrilia.Apis.InformationNotify;

namespace Zalrilia.Apis.Windows
{
    partial class MainForm
    {
        // Used by the code and declared in none of its files.
        private BarCheckItem barCkMyfromation;
        private System.Windows.Forms.Timer InfromTime;
        private InformManagerFrom infromManager;
        // true while the program is shown (the boss key hides it).
        private bool isShown = true;
        // Key of the Ready event in the component's Events list.
        private static readonly object ready = new object();
        // The tray icon and its menu, used while the rolling quote window stands in for this one.
        private NotifyIcon notifyIcon1;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem miResumeMainForm;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barMainMenu = new DevExpress.XtraBars.Bar();
            this.barWebBrowser = new DevExpress.XtraBars.Bar();
            this.barQuoteListOperator = new DevExpress.XtraBars.Bar();
            this.barQuoteView = new DevExpress.XtraBars.Bar();
            this.barDrawLine = new DevExpress.XtraBars.Bar();
            this.barQuoteDetail = new DevExpress.XtraBars.Bar();
            this.barMulitView = new DevExpress.XtraBars.Bar();
            this.barPrint = new DevExpress.XtraBars.Bar();
            this.barNewsRect = new DevExpress.XtraBars.Bar();
            this.barStatus = new DevExpress.XtraBars.Bar();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.miOption = new DevExpress.XtraBars.BarButtonItem();
            this.miUserPlateSetup = new DevExpress.XtraBars.BarButtonItem();
            this.miStaticIndexSetup = new DevExpress.XtraBars.BarButtonItem();
            this.miClose = new DevExpress.XtraBars.BarButtonItem();
            this.miSystem = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.miHCate = new DevExpress.XtraBars.BarSubItem();
            this.miDCate = new DevExpress.XtraBars.BarSubItem();
            this.miGold = new DevExpress.XtraBars.BarSubItem();
            this.miForex = new DevExpress.XtraBars.BarSubItem();
            this.miStockIndexFutures = new DevExpress.XtraBars.BarSubItem();
            this.miForexFutures = new DevExpress.XtraBars.BarSubItem();
            this.miGoldFutures = new DevExpress.XtraBars.BarSubItem();
            this.miMetalFutures = new DevExpress.XtraBars.BarSubItem();
            this.miAgriculturalFutures = new DevExpress.XtraBars.BarSubItem();
            this.miEnergyChemicalFutures = new DevExpress.XtraBars.BarSubItem();
            this.miFutures = new DevExpress.XtraBars.BarSubItem();
            this.miQuote = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem13 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem14 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem15 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem16 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem17 = new DevExpress.XtraBars.BarButtonItem();
            this.btnNewColligate = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem25 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem28 = new DevExpress.XtraBars.BarButtonItem();
            this.miNews = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem18 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem20 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem21 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem19 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem22 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem23 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem24 = new DevExpress.XtraBars.BarButtonItem();
            this.miData = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem26 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem27 = new DevExpress.XtraBars.BarButtonItem();
            this.miEconomyIndex = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem11 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem12 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem32 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem31 = new DevExpress.XtraBars.BarButtonItem();
            this.btnF10 = new DevExpress.XtraBars.BarButtonItem();
            this.btnF11 = new DevExpress.XtraBars.BarButtonItem();
            this.barAHYJ = new DevExpress.XtraBars.BarButtonItem();
            this.barAHFS = new DevExpress.XtraBars.BarButtonItem();
            this.miAHShares = new DevExpress.XtraBars.BarSubItem();
            this.barABYJ = new DevExpress.XtraBars.BarButtonItem();
            this.barABFS = new DevExpress.XtraBars.BarButtonItem();
            this.miABShares = new DevExpress.XtraBars.BarSubItem();
            this.miAnalisys = new DevExpress.XtraBars.BarSubItem();
            this.mCounter = new DevExpress.XtraBars.BarButtonItem();
            this.barInvestLog = new DevExpress.XtraBars.BarButtonItem();
            this.btAddGoods = new DevExpress.XtraBars.BarButtonItem();
            this.barMainWatch = new DevExpress.XtraBars.BarButtonItem();
            this.barRadar = new DevExpress.XtraBars.BarButtonItem();
            this.btnExportDate = new DevExpress.XtraBars.BarButtonItem();
            this.barHKStockDataDistll = new DevExpress.XtraBars.BarButtonItem();
            this.btnDomesticDistll = new DevExpress.XtraBars.BarButtonItem();
            this.btnConditSelecedHK = new DevExpress.XtraBars.BarButtonItem();
            this.btnQueryCCBC = new DevExpress.XtraBars.BarButtonItem();
            this.btnQueryDerivatives = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem80 = new DevExpress.XtraBars.BarButtonItem();
            this.chkTools = new DevExpress.XtraBars.BarCheckItem();
            this.chkStatusBar = new DevExpress.XtraBars.BarCheckItem();
            this.barToolLeft = new DevExpress.XtraBars.BarCheckItem();
            this.barToolTop = new DevExpress.XtraBars.BarCheckItem();
            this.barToolRight = new DevExpress.XtraBars.BarCheckItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barNewsRolling = new DevExpress.XtraBars.BarCheckItem();
            this.miNewsBar = new DevExpress.XtraBars.BarCheckItem();
            this.barNewsbar = new DevExpress.XtraBars.BarSubItem();
            this.miCarry = new DevExpress.XtraBars.BarCheckItem();
            this.miHo = new DevExpress.XtraBars.BarCheckItem();
            this.miVert = new DevExpress.XtraBars.BarCheckItem();
            this.miNagvit = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonItem34 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem6 = new DevExpress.XtraBars.BarSubItem();
            this.miNewWindowsOpen = new DevExpress.XtraBars.BarCheckItem();
            this.miDelegateStart = new DevExpress.XtraBars.BarButtonItem();
            this.miTools = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem35 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem30 = new DevExpress.XtraBars.BarButtonItem();
            this.miCompanySite = new DevExpress.XtraBars.BarButtonItem();
            this.miCheckUpdate = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem29 = new DevExpress.XtraBars.BarButtonItem();
            this.miHelper = new DevExpress.XtraBars.BarSubItem();
            this.miGoBack = new DevExpress.XtraBars.BarButtonItem();
            this.miGoForword = new DevExpress.XtraBars.BarButtonItem();
            this.miRefrush = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barNewF10 = new DevExpress.XtraBars.BarButtonItem();
            this.barNewDataCenter = new DevExpress.XtraBars.BarButtonItem();
            this.barNewAppraise = new DevExpress.XtraBars.BarButtonItem();
            this.miQuoteListFirstPage = new DevExpress.XtraBars.BarButtonItem();
            this.miQuoteListPrevPage = new DevExpress.XtraBars.BarButtonItem();
            this.miQuoteListPrev = new DevExpress.XtraBars.BarButtonItem();
            this.miQuoteListNext = new DevExpress.XtraBars.BarButtonItem();
            this.miQuoteListNextPage = new DevExpress.XtraBars.BarButtonItem();
            this.miQuoteListLastPage = new DevExpress.XtraBars.BarButtonItem();
            this.mQuoteExport = new DevExpress.XtraBars.BarButtonItem();
            this.mQuoteOptional = new DevExpress.XtraBars.BarButtonItem();
            this.mrelatingPrice = new DevExpress.XtraBars.BarButtonItem();
            this.barArtAnalyse = new DevExpress.XtraBars.BarButtonItem();
            this.QuoteMinuteTikView = new DevExpress.XtraBars.BarButtonItem();
            this.barlistOpenMutilStock = new DevExpress.XtraBars.BarButtonItem();
            this.miFontStyleChanger = new DevExpress.XtraBars.BarEditItem();
            this.miOpenFontStyle = new DevExpress.XtraBars.BarSubItem();
            this.btnMinuteTikView = new DevExpress.XtraBars.BarButtonItem();
            this.btnKLineView = new DevExpress.XtraBars.BarButtonItem();
            this.btnOnLineView = new DevExpress.XtraBars.BarButtonItem();
            this.bckLine = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItem1 = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItem2 = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItem3 = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItem4 = new DevExpress.XtraBars.BarCheckItem();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem57 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem58 = new DevExpress.XtraBars.BarButtonItem();
            this.miMoveChart = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem59 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem56 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem60 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem61 = new DevExpress.XtraBars.BarButtonItem();
            this.miAddoptional = new DevExpress.XtraBars.BarButtonItem();
            this.mi_QuoteRelevance = new DevExpress.XtraBars.BarButtonItem();
            this.miQuoteRelevance = new DevExpress.XtraBars.BarButtonItem();
            this.barMutliStock = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem36 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem37 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem38 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem39 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem40 = new DevExpress.XtraBars.BarButtonItem();
            this.barDrawOnOff = new DevExpress.XtraBars.BarCheckItem();
            this.miSetDrawLeft = new DevExpress.XtraBars.BarCheckItem();
            this.miSetDrawTop = new DevExpress.XtraBars.BarCheckItem();
            this.MiSetDrawRight = new DevExpress.XtraBars.BarCheckItem();
            this.miSetDrawInit = new DevExpress.XtraBars.BarCheckItem();
            this.miSetDrawBottom = new DevExpress.XtraBars.BarCheckItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.miQuoteDetailPrevPage = new DevExpress.XtraBars.BarButtonItem();
            this.miQuoteDetailNextPage = new DevExpress.XtraBars.BarButtonItem();
            this.miToolRelevance = new DevExpress.XtraBars.BarButtonItem();
            this.btnExportFJ = new DevExpress.XtraBars.BarButtonItem();
            this.barFourStock = new DevExpress.XtraBars.BarCheckItem();
            this.barSixStock = new DevExpress.XtraBars.BarCheckItem();
            this.barNineStock = new DevExpress.XtraBars.BarCheckItem();
            this.barPreviousPage = new DevExpress.XtraBars.BarButtonItem();
            this.barNextPage = new DevExpress.XtraBars.BarButtonItem();
            this.barMultiStockMinuteTik = new DevExpress.XtraBars.BarButtonItem();
            this.barMutiStockKLine = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem62 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem63 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem64 = new DevExpress.XtraBars.BarButtonItem();
            this.miPrintPreview = new DevExpress.XtraBars.BarButtonItem();
            this.miPrint2File = new DevExpress.XtraBars.BarButtonItem();
            this.chkBlack2White = new DevExpress.XtraBars.BarCheckItem();
            this.miWelcome = new DevExpress.XtraBars.BarStaticItem();
            this.miUserName = new DevExpress.XtraBars.BarStaticItem();
            this.miOperateState = new DevExpress.XtraBars.BarStaticItem();
            this.miMarquee = new DevExpress.XtraBars.BarEditItem();
            this.barConditon = new DevExpress.XtraBars.BarButtonItem();
            this.barCkMyfromation = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.miHKStock = new DevExpress.XtraBars.BarSubItem();
            this.miDStock = new DevExpress.XtraBars.BarSubItem();
            this.miRanking = new DevExpress.XtraBars.BarSubItem();
            this.miOptional = new DevExpress.XtraBars.BarSubItem();
            this.miHotPate = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem5 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem7 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem33 = new DevExpress.XtraBars.BarButtonItem();
            this.miCaijing = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem77 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem78 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem79 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem81 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem82 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem41 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem42 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem43 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem44 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem45 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem46 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem47 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem48 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem49 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem50 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem51 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem52 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem53 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem54 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem55 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem65 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem66 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem67 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem68 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem69 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem70 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem71 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem72 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem73 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem74 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem75 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem76 = new DevExpress.XtraBars.BarButtonItem();
            this.barNewsButtom = new DevExpress.XtraBars.BarCheckItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.repositoryItemMarqueeProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemRadioGroup1 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.popupMainGoodsOperate = new DevExpress.XtraBars.PopupMenu();
            this.defaultBarAndDockingController1 = new DevExpress.XtraBars.DefaultBarAndDockingController(this.components);
            this.xtraTabbedMdiManager1 = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.InfromTime = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miCurrClose = new System.Windows.Forms.ToolStripMenuItem();
            this.miCloseRest = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miResumeMainForm = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.quoteStaticBar1 = new QuoteStaticBar();
            this.quoteNewsLane1 = new RollingNewsBar();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
                this.barMainMenu,
                this.barWebBrowser,
                this.barQuoteListOperator,
                this.barQuoteView,
                this.barDrawLine,
                this.barQuoteDetail,
                this.barMulitView,
                this.barPrint,
                this.barNewsRect,
                this.barStatus});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageList1;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
                this.barButtonItem3,
                this.miOption,
                this.miUserPlateSetup,
                this.miStaticIndexSetup,
                this.miClose,
                this.miSystem,
                this.barButtonItem1,
                this.miHCate,
                this.miDCate,
                this.miGold,
                this.miForex,
                this.miStockIndexFutures,
                this.miForexFutures,
                this.miGoldFutures,
                this.miMetalFutures,
                this.miAgriculturalFutures,
                this.miEnergyChemicalFutures,
                this.miFutures,
                this.miQuote,
                this.barButtonItem13,
                this.barButtonItem5,
                this.barButtonItem14,
                this.barButtonItem15,
                this.barButtonItem16,
                this.barButtonItem17,
                this.btnNewColligate,
                this.barButtonItem25,
                this.barButtonItem28,
                this.miNews,
                this.barButtonItem18,
                this.barButtonItem20,
                this.barButtonItem21,
                this.barButtonItem19,
                this.barButtonItem22,
                this.barButtonItem23,
                this.barButtonItem24,
                this.miData,
                this.barButtonItem26,
                this.barButtonItem27,
                this.miEconomyIndex,
                this.barButtonItem6,
                this.barButtonItem7,
                this.barButtonItem8,
                this.barButtonItem9,
                this.barButtonItem10,
                this.barButtonItem11,
                this.barButtonItem12,
                this.barButtonItem32,
                this.barButtonItem31,
                this.btnF10,
                this.btnF11,
                this.barAHYJ,
                this.barAHFS,
                this.miAHShares,
                this.barABYJ,
                this.barABFS,
                this.miABShares,
                this.miAnalisys,
                this.mCounter,
                this.barInvestLog,
                this.btAddGoods,
                this.barMainWatch,
                this.barRadar,
                this.btnExportDate,
                this.barHKStockDataDistll,
                this.btnDomesticDistll,
                this.btnConditSelecedHK,
                this.btnQueryCCBC,
                this.btnQueryDerivatives,
                this.barButtonItem80,
                this.chkTools,
                this.chkStatusBar,
                this.barToolLeft,
                this.barToolTop,
                this.barToolRight,
                this.barSubItem3,
                this.barNewsRolling,
                this.miNewsBar,
                this.barNewsbar,
                this.miCarry,
                this.miHo,
                this.miVert,
                this.miNagvit,
                this.barButtonItem34,
                this.barSubItem6,
                this.miNewWindowsOpen,
                this.miDelegateStart,
                this.miTools,
                this.barButtonItem35,
                this.barButtonItem30,
                this.miCompanySite,
                this.miCheckUpdate,
                this.barButtonItem29,
                this.miHelper,
                this.miGoBack,
                this.miGoForword,
                this.miRefrush,
                this.barButtonItem2,
                this.barNewF10,
                this.barNewDataCenter,
                this.barNewAppraise,
                this.miQuoteListFirstPage,
                this.miQuoteListPrevPage,
                this.miQuoteListPrev,
                this.miQuoteListNext,
                this.miQuoteListNextPage,
                this.miQuoteListLastPage,
                this.mQuoteExport,
                this.mQuoteOptional,
                this.mrelatingPrice,
                this.barArtAnalyse,
                this.QuoteMinuteTikView,
                this.barlistOpenMutilStock,
                this.miFontStyleChanger,
                this.miOpenFontStyle,
                this.btnMinuteTikView,
                this.btnKLineView,
                this.btnOnLineView,
                this.bckLine,
                this.barCheckItem1,
                this.barCheckItem2,
                this.barCheckItem3,
                this.barCheckItem4,
                this.barSubItem4,
                this.barButtonItem57,
                this.barButtonItem58,
                this.miMoveChart,
                this.barButtonItem59,
                this.barButtonItem56,
                this.barButtonItem60,
                this.barButtonItem61,
                this.miAddoptional,
                this.mi_QuoteRelevance,
                this.miQuoteRelevance,
                this.barMutliStock,
                this.barButtonItem36,
                this.barButtonItem37,
                this.barButtonItem38,
                this.barButtonItem39,
                this.barButtonItem40,
                this.barDrawOnOff,
                this.miSetDrawLeft,
                this.miSetDrawTop,
                this.MiSetDrawRight,
                this.miSetDrawInit,
                this.miSetDrawBottom,
                this.barSubItem2,
                this.miQuoteDetailPrevPage,
                this.miQuoteDetailNextPage,
                this.miToolRelevance,
                this.btnExportFJ,
                this.barFourStock,
                this.barSixStock,
                this.barNineStock,
                this.barPreviousPage,
                this.barNextPage,
                this.barMultiStockMinuteTik,
                this.barMutiStockKLine,
                this.barButtonItem62,
                this.barButtonItem63,
                this.barButtonItem64,
                this.miPrintPreview,
                this.miPrint2File,
                this.chkBlack2White,
                this.miWelcome,
                this.miUserName,
                this.miOperateState,
                this.miMarquee,
                this.barConditon,
                this.barCkMyfromation,
                this.barButtonItem4,
                this.miHKStock,
                this.miDStock,
                this.miRanking,
                this.miOptional,
                this.miHotPate,
                this.barSubItem1,
                this.barSubItem5,
                this.barSubItem7,
                this.barButtonItem33,
                this.miCaijing,
                this.barButtonItem77,
                this.barButtonItem78,
                this.barButtonItem79,
                this.barButtonItem81,
                this.barButtonItem82,
                this.barButtonItem41,
                this.barButtonItem42,
                this.barButtonItem43,
                this.barButtonItem44,
                this.barButtonItem45,
                this.barButtonItem46,
                this.barButtonItem47,
                this.barButtonItem48,
                this.barButtonItem49,
                this.barButtonItem50,
                this.barButtonItem51,
                this.barButtonItem52,
                this.barButtonItem53,
                this.barButtonItem54,
                this.barButtonItem55,
                this.barButtonItem65,
                this.barButtonItem66,
                this.barButtonItem67,
                this.barButtonItem68,
                this.barButtonItem69,
                this.barButtonItem70,
                this.barButtonItem71,
                this.barButtonItem72,
                this.barButtonItem73,
                this.barButtonItem74,
                this.barButtonItem75,
                this.barButtonItem76,
                this.barNewsButtom});
            this.barManager1.MainMenu = this.barMainMenu;
            this.barManager1.StatusBar = this.barStatus;
            this.barManager1.HighlightedLinkChanged += new DevExpress.XtraBars.HighlightedLinkChangedEventHandler(this.barManager1_HighlightedLinkChanged);
            // 
            // barMainMenu
            // 
            this.barMainMenu.Text = "主菜单";
            this.barMainMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barMainMenu.DockRow = 0;
            this.barMainMenu.DockCol = 0;
            this.barMainMenu.AddItems(new DevExpress.XtraBars.BarItem[] {
                this.miSystem,
                this.miQuote,
                this.miNews,
                this.miData,
                this.miEconomyIndex,
                this.miAnalisys,
                this.miTools,
                this.miHelper});
            this.barMainMenu.Visible = false;
            // 
            // barWebBrowser
            // 
            this.barWebBrowser.Text = "浏览";
            this.barWebBrowser.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barWebBrowser.DockRow = 1;
            this.barWebBrowser.DockCol = 0;
            this.barWebBrowser.AddItems(new DevExpress.XtraBars.BarItem[] {
                this.miGoBack,
                this.miGoForword,
                this.miRefrush,
                this.barButtonItem2,
                this.barNewF10,
                this.barNewDataCenter,
                this.barNewAppraise});
            this.barWebBrowser.Visible = false;
            // 
            // barQuoteListOperator
            // 
            this.barQuoteListOperator.Text = "行情列表";
            this.barQuoteListOperator.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barQuoteListOperator.DockRow = 1;
            this.barQuoteListOperator.DockCol = 1;
            this.barQuoteListOperator.AddItems(new DevExpress.XtraBars.BarItem[] {
                this.miQuoteListFirstPage,
                this.miQuoteListPrevPage,
                this.miQuoteListPrev,
                this.miQuoteListNext,
                this.miQuoteListNextPage,
                this.miQuoteListLastPage,
                this.mQuoteExport,
                this.mQuoteOptional,
                this.mrelatingPrice,
                this.barArtAnalyse,
                this.QuoteMinuteTikView,
                this.barlistOpenMutilStock,
                this.miOpenFontStyle});
            this.barQuoteListOperator.Visible = false;
            // 
            // barQuoteView
            // 
            this.barQuoteView.Text = "行情图";
            this.barQuoteView.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barQuoteView.DockRow = 1;
            this.barQuoteView.DockCol = 2;
            this.barQuoteView.AddItems(new DevExpress.XtraBars.BarItem[] {
                this.btnMinuteTikView,
                this.btnKLineView,
                this.btnOnLineView,
                this.bckLine,
                this.barSubItem4,
                this.barButtonItem57,
                this.barButtonItem58,
                this.miMoveChart,
                this.barButtonItem59,
                this.barButtonItem56,
                this.barButtonItem60,
                this.barButtonItem61,
                this.miAddoptional,
                this.mi_QuoteRelevance,
                this.miQuoteRelevance,
                this.barMutliStock});
            this.barQuoteView.Visible = false;
            // 
            // barDrawLine
            // 
            this.barDrawLine.Text = "画线";
            this.barDrawLine.DockStyle = DevExpress.XtraBars.BarDockStyle.Left;
            this.barDrawLine.DockRow = 2;
            this.barDrawLine.DockCol = 0;
            this.barDrawLine.AddItems(new DevExpress.XtraBars.BarItem[] {
                this.barButtonItem36,
                this.barButtonItem37,
                this.barButtonItem38,
                this.barButtonItem39,
                this.barButtonItem40,
                this.barDrawOnOff,
                this.barSubItem2});
            this.barDrawLine.Visible = false;
            this.barDrawLine.VisibleChanged += new System.EventHandler(this.barDrawLine_VisibleChanged);
            // 
            // barQuoteDetail
            // 
            this.barQuoteDetail.Text = "明细";
            this.barQuoteDetail.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barQuoteDetail.DockRow = 1;
            this.barQuoteDetail.DockCol = 3;
            this.barQuoteDetail.AddItems(new DevExpress.XtraBars.BarItem[] {
                this.miQuoteDetailPrevPage,
                this.miQuoteDetailNextPage,
                this.miToolRelevance,
                this.btnExportFJ});
            this.barQuoteDetail.Visible = false;
            // 
            // barMulitView
            // 
            this.barMulitView.Text = "多股同列";
            this.barMulitView.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barMulitView.DockRow = 1;
            this.barMulitView.DockCol = 4;
            this.barMulitView.AddItems(new DevExpress.XtraBars.BarItem[] {
                this.barFourStock,
                this.barSixStock,
                this.barNineStock,
                this.barPreviousPage,
                this.barNextPage,
                this.barMultiStockMinuteTik,
                this.barMutiStockKLine,
                this.barButtonItem62,
                this.barButtonItem63,
                this.barButtonItem64});
            this.barMulitView.Visible = false;
            // 
            // barPrint
            // 
            this.barPrint.Text = "打印";
            this.barPrint.DockStyle = DevExpress.XtraBars.BarDockStyle.None;
            this.barPrint.DockRow = 0;
            this.barPrint.DockCol = 0;
            this.barPrint.FloatLocation = new System.Drawing.Point(733, 0);
            this.barPrint.FloatSize = new System.Drawing.Size(234, 22);
            this.barPrint.AddItems(new DevExpress.XtraBars.BarItem[] {
                this.miPrintPreview,
                this.miPrint2File,
                this.chkBlack2White});
            this.barPrint.Visible = false;
            // 
            // barNewsRect
            // 
            this.barNewsRect.Text = "滚动资讯";
            this.barNewsRect.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.barNewsRect.DockRow = 0;
            this.barNewsRect.DockCol = 0;
            this.barNewsRect.Visible = false;
            // 
            // barStatus
            // 
            this.barStatus.Text = "状态栏";
            this.barStatus.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.barStatus.DockRow = 1;
            this.barStatus.DockCol = 0;
            this.barStatus.AddItems(new DevExpress.XtraBars.BarItem[] {
                this.miWelcome,
                this.miUserName,
                this.miOperateState,
                this.miMarquee,
                this.barConditon,
                this.barCkMyfromation,
                this.barButtonItem4});
            this.barStatus.Visible = true;

            this.barButtonItem3.Caption = "修改密码";
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);

            this.miOption.Caption = "系统设置";
            this.miOption.Name = "miOption";
            this.miOption.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miOption_ItemClick);

            this.miUserPlateSetup.Caption = "自定义板块设置";
            this.miUserPlateSetup.Name = "miUserPlateSetup";
            this.miUserPlateSetup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miUserPlateSetup_ItemClick);

            this.miStaticIndexSetup.Caption = "静态指标设置";
            this.miStaticIndexSetup.Name = "miStaticIndexSetup";
            this.miStaticIndexSetup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miStaticIndexSetup_ItemClick);

            this.miClose.Caption = "退出系统";
            this.miClose.Name = "miClose";
            this.miClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miClose_ItemClick);

            this.miSystem.Caption = "系统";
            this.miSystem.Name = "miSystem";
            this.miSystem.AddItems(new DevExpress.XtraBars.BarItem[] {
                this.barButtonItem3,
                this.miOption,
                this.miUserPlateSetup,
                this.miStaticIndexSetup,
                this.miClose});

            this.barButtonItem1.Caption = "行情报价";
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);

            this.miHCate.Caption = "港股";
            this.miHCate.Name = "miHCate";

            this.miDCate.Caption = "内地股票";
            this.miDCate.Name = "miDCate";

            this.miGold.Caption = "黄金";
            this.miGold.Name = "miGold";

            this.miForex.Caption = "外汇";
            this.miForex.Name = "miForex";

            this.miStockIndexFutures.Caption = "股指期货";
            this.miStockIndexFutures.Name = "miStockIndexFutures";

            this.miForexFutures.Caption = "外汇期货";
            this.miForexFutures.Name = "miForexFutures";

            this.miGoldFutures.Caption = "黄金期货";
            this.miGoldFutures.Name = "miGoldFutures";

            this.miMetalFutures.Caption = "金属期货";
            this.miMetalFutures.Name = "miMetalFutures";

            this.miAgriculturalFutures.Caption = "农产品期货";
            this.miAgriculturalFutures.Name = "miAgriculturalFutures";

            this.miEnergyChemicalFutures.Caption = "能源化工期货";
            this.miEnergyChemicalFutures.Name = "miEnergyChemicalFutures";

            this.miFutures.Caption = "期货";
            this.miFutures.Name = "miFutures";
            this.miFutures.AddItems(new DevExpress.XtraBars.BarItem[] {
                this.miStockIndexFutures,
                this.miForexFutures,
                this.miGoldFutures,
                this.miMetalFutures,
                this.miAgriculturalFutures,
                this.miEnergyChemicalFutures});

            this.miQuote.Caption = "行情";
            this.miQuote.Name = "miQuote";
            this.miQuote.AddItems(new DevExpress.XtraBars.BarItem[] {
                this.barButtonItem1,
                this.miHCate,
                this.miDCate,
                this.miGold,
                this.miForex,
                this.miFutures});

            this.barButtonItem13.Caption = "财经新闻";
            this.barButtonItem13.Name = "barButtonItem13";
            this.barButtonItem13.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem13_ItemClick);

            this.barButtonItem5.Caption = "A股新闻";
            this.barButtonItem5.Name = "barButtonItem5";
            this.barButtonItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem5_ItemClick);

            this.barButtonItem14.Caption = "港股新闻";
            this.barButtonItem14.Name = "barButtonItem14";
            this.barButtonItem14.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem14_ItemClick);

            this.barButtonItem15.Caption = "黄金新闻";
            this.barButtonItem15.Name = "barButtonItem15";
            this.barButtonItem15.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem15_ItemClick);

            this.barButtonItem16.Caption = "外汇新闻";
            this.barButtonItem16.Name = "barButtonItem16";
            this.barButtonItem16.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem16_ItemClick);

            this.barButtonItem17.Caption = "期货新闻";
            this.barButtonItem17.Name = "barButtonItem17";
            this.barButtonItem17.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem17_ItemClick);

            this.btnNewColligate.Caption = "综合资讯";
            this.btnNewColligate.Name = "btnNewColligate";
            this.btnNewColligate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnNewColligate_ItemClick);

            this.barButtonItem25.Caption = "财经资讯";
            this.barButtonItem25.Name = "barButtonItem25";
            this.barButtonItem25.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem25_ItemClick);

            this.barButtonItem28.Caption = "期货资讯";
            this.barButtonItem28.Name = "barButtonItem28";
            this.barButtonItem28.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem28_ItemClick);

            this.miNews.Caption = "资讯";
            this.miNews.Name = "miNews";
            this.miNews.AddItems(new DevExpress.XtraBars.BarItem[] {
                this.barButtonItem13,
                this.barButtonItem5,
                this.barButtonItem14,
                this.barButtonItem15,
                this.barButtonItem16,
                this.barButtonItem17,
                this.btnNewColligate,
                this.barButtonItem25,
                this.barButtonItem28});

            this.barButtonItem18.Caption = "沪深公告";
            this.barButtonItem18.Name = "barButtonItem18";
            this.barButtonItem18.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem18_ItemClick);

            this.barButtonItem20.Caption = "沪深F10";
            this.barButtonItem20.Name = "barButtonItem20";
            this.barButtonItem20.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem20_ItemClick);

            this.barButtonItem21.Caption = "沪深评级";
            this.barButtonItem21.Name = "barButtonItem21";
            this.barButtonItem21.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem21_ItemClick);

            this.barButtonItem19.Caption = "沪深财经日历";
            this.barButtonItem19.Name = "barButtonItem19";
            this.barButtonItem19.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem19_ItemClick);

            this.barButtonItem22.Caption = "港股F10";
            this.barButtonItem22.Name = "barButtonItem22";
            this.barButtonItem22.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem22_ItemClick);

            this.barButtonItem23.Caption = "港股资料";
            this.barButtonItem23.Name = "barButtonItem23";
            this.barButtonItem23.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem23_ItemClick);

            this.barButtonItem24.Caption = "港股评级";
            this.barButtonItem24.Name = "barButtonItem24";
            this.barButtonItem24.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem24_ItemClick);

            this.miData.Caption = "数据";
            this.miData.Name = "miData";
            this.miData.AddItems(new DevExpress.XtraBars.BarItem[] {
                this.barButtonItem18,
                this.barButtonItem20,
                this.barButtonItem21,
                this.barButtonItem19,
                this.barButtonItem22,
                this.barButtonItem23,
                this.barButtonItem24});

            this.barButtonItem26.Caption = "经济指标";
            this.barButtonItem26.Name = "barButtonItem26";
            this.barButtonItem26.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem26_ItemClick);

            this.barButtonItem27.Caption = "外汇经济指标";
            this.barButtonItem27.Name = "barButtonItem27";
            this.barButtonItem27.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem27_ItemClick);

            this.miEconomyIndex.Caption = "经济指标";
            this.miEconomyIndex.Name = "miEconomyIndex";
            this.miEconomyIndex.AddItems(new DevExpress.XtraBars.BarItem[] {
                this.barButtonItem26,
                this.barButtonItem27});

            this.barButtonItem6.Caption = "动态行情";
            this.barButtonItem6.Name = "barButtonItem6";
            this.barButtonItem6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem6_ItemClick);

            this.barButtonItem7.Caption = "日K";
            this.barButtonItem7.Name = "barButtonItem7";
            this.barButtonItem7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem7_ItemClick);

            this.barButtonItem8.Caption = "周K";
            this.barButtonItem8.Name = "barButtonItem8";
            this.barButtonItem8.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem8_ItemClick);

            this.barButtonItem9.Caption = "分时";
            this.barButtonItem9.Name = "barButtonItem9";
            this.barButtonItem9.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem9_ItemClick);

            this.barButtonItem10.Caption = "分价";
            this.barButtonItem10.Name = "barButtonItem10";
            this.barButtonItem10.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem10_ItemClick);

            this.barButtonItem11.Caption = "多周期同列";
            this.barButtonItem11.Name = "barButtonItem11";
            this.barButtonItem11.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem11_ItemClick);

            this.barButtonItem12.Caption = "多股同列";
            this.barButtonItem12.Name = "barButtonItem12";
            this.barButtonItem12.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem12_ItemClick);

            this.barButtonItem32.Caption = "公式管理";
            this.barButtonItem32.Name = "barButtonItem32";
            this.barButtonItem32.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem32_ItemClick);

            this.barButtonItem31.Caption = "指标分析";
            this.barButtonItem31.Name = "barButtonItem31";
            this.barButtonItem31.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem31_ItemClick);

            this.btnF10.Caption = "F10";
            this.btnF10.Name = "btnF10";
            this.btnF10.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnF10_ItemClick);

            this.btnF11.Caption = "F11";
            this.btnF11.Name = "btnF11";
            this.btnF11.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnF11_ItemClick);

            this.barAHYJ.Caption = "AH溢价";
            this.barAHYJ.Name = "barAHYJ";
            this.barAHYJ.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barAHYJ_ItemClick);

            this.barAHFS.Caption = "AH分时";
            this.barAHFS.Name = "barAHFS";
            this.barAHFS.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barAHFS_ItemClick);

            this.miAHShares.Caption = "AH股";
            this.miAHShares.Name = "miAHShares";
            this.miAHShares.AddItems(new DevExpress.XtraBars.BarItem[] {
                this.barAHYJ,
                this.barAHFS});

            this.barABYJ.Caption = "AB溢价";
            this.barABYJ.Name = "barABYJ";
            this.barABYJ.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barABYJ_ItemClick);

            this.barABFS.Caption = "AB分时";
            this.barABFS.Name = "barABFS";
            this.barABFS.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barABFS_ItemClick);

            this.miABShares.Caption = "AB股";
            this.miABShares.Name = "miABShares";
            this.miABShares.AddItems(new DevExpress.XtraBars.BarItem[] {
                this.barABYJ,
                this.barABFS});

            this.miAnalisys.Caption = "分析";
            this.miAnalisys.Name = "miAnalisys";
            this.miAnalisys.AddItems(new DevExpress.XtraBars.BarItem[] {
                this.barButtonItem6,
                this.barButtonItem7,
                this.barButtonItem8,
                this.barButtonItem9,
                this.barButtonItem10,
                this.barButtonItem11,
                this.barButtonItem12,
                this.barButtonItem32,
                this.barButtonItem31,
                this.btnF10,
                this.btnF11,
                this.miAHShares,
                this.miABShares});

            this.mCounter.Caption = "计算器";
            this.mCounter.Name = "mCounter";
            this.mCounter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mCounter_ItemClick);

            this.barInvestLog.Caption = "投资日志";
            this.barInvestLog.Name = "barInvestLog";
            this.barInvestLog.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barInvestLog_ItemClick);

            this.btAddGoods.Caption = "添加看盘界面";
            this.btAddGoods.Name = "btAddGoods";
            this.btAddGoods.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btAddGoods_ItemClick);

            this.barMainWatch.Caption = "主界面关注";
            this.barMainWatch.Name = "barMainWatch";
            this.barMainWatch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barMainWatch_ItemClick);

            this.barRadar.Caption = "扫雷";
            this.barRadar.Name = "barRadar";
            this.barRadar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barRadar_ItemClick);

            this.btnExportDate.Caption = "数据导出";
            this.btnExportDate.Name = "btnExportDate";
            this.btnExportDate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExportDate_ItemClick);

            this.barHKStockDataDistll.Caption = "港股数据蒸馏";
            this.barHKStockDataDistll.Name = "barHKStockDataDistll";
            this.barHKStockDataDistll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barHKStockDataDistll_ItemClick);

            this.btnDomesticDistll.Caption = "内地数据蒸馏";
            this.btnDomesticDistll.Name = "btnDomesticDistll";
            this.btnDomesticDistll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDomesticDistll_ItemClick);

            this.btnConditSelecedHK.Caption = "条件选股";
            this.btnConditSelecedHK.Name = "btnConditSelecedHK";
            this.btnConditSelecedHK.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnConditSelecedHK_ItemClick);

            this.btnQueryCCBC.Caption = "牛熊证搜索";
            this.btnQueryCCBC.Name = "btnQueryCCBC";
            this.btnQueryCCBC.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnQueryCCBC_ItemClick);

            this.btnQueryDerivatives.Caption = "衍生品搜索";
            this.btnQueryDerivatives.Name = "btnQueryDerivatives";
            this.btnQueryDerivatives.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnQueryDerivatives_ItemClick);

            this.barButtonItem80.Caption = "打印";
            this.barButtonItem80.Name = "barButtonItem80";
            this.barButtonItem80.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem80_ItemClick);

            this.chkTools.Caption = "工具栏";
            this.chkTools.Name = "chkTools";
            this.chkTools.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.chkTools_CheckedChanged);

            this.chkStatusBar.Caption = "状态栏";
            this.chkStatusBar.Checked = true;
            this.chkStatusBar.Name = "chkStatusBar";
            this.chkStatusBar.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.chkStatusBar_CheckedChanged);

            this.barToolLeft.Caption = "左";
            this.barToolLeft.Tag = BarDockStyle.Left;
            this.barToolLeft.Name = "barToolLeft";
            this.barToolLeft.GroupIndex = 1;
            this.barToolLeft.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barToolVisible_ItemClick);

            this.barToolTop.Caption = "上";
            this.barToolTop.Tag = BarDockStyle.Top;
            this.barToolTop.Name = "barToolTop";
            this.barToolTop.GroupIndex = 1;
            this.barToolTop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barToolVisible_ItemClick);

            this.barToolRight.Caption = "右";
            this.barToolRight.Tag = BarDockStyle.Right;
            this.barToolRight.Name = "barToolRight";
            this.barToolRight.GroupIndex = 1;
            this.barToolRight.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barToolVisible_ItemClick);

            this.barSubItem3.Caption = "工具栏位置";
            this.barSubItem3.Name = "barSubItem3";
            this.barSubItem3.AddItems(new DevExpress.XtraBars.BarItem[] {
                this.barToolLeft,
                this.barToolTop,
                this.barToolRight});

            this.barNewsRolling.Caption = "滚动资讯";
            this.barNewsRolling.Name = "barNewsRolling";
            this.barNewsRolling.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barNewsRolling_CheckedChanged);

            this.miNewsBar.Caption = "显示资讯栏";
            this.miNewsBar.Name = "miNewsBar";
            this.miNewsBar.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.miNewsBar_CheckedChanged);

            this.barNewsbar.Caption = "资讯栏";
            this.barNewsbar.Name = "barNewsbar";
            this.barNewsbar.AddItems(new DevExpress.XtraBars.BarItem[] {
                this.barNewsRolling,
                this.miNewsBar});

            this.miCarry.Caption = "层叠";
            this.miCarry.Name = "miCarry";
            this.miCarry.GroupIndex = 2;
            this.miCarry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miCarry_ItemClick);

            this.miHo.Caption = "水平平铺";
            this.miHo.Name = "miHo";
            this.miHo.GroupIndex = 2;
            this.miHo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItem18_ItemClick);

            this.miVert.Caption = "垂直平铺";
            this.miVert.Name = "miVert";
            this.miVert.GroupIndex = 2;
            this.miVert.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItem19_ItemClick);

            this.miNagvit.Caption = "标签页";
            this.miNagvit.Name = "miNagvit";
            this.miNagvit.GroupIndex = 2;
            this.miNagvit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItem20_ItemClick);

            this.barButtonItem34.Caption = "关闭当前窗口";
            this.barButtonItem34.Name = "barButtonItem34";
            this.barButtonItem34.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CloseMdiChidForm);

            this.barSubItem6.Caption = "窗口";
            this.barSubItem6.Name = "barSubItem6";
            this.barSubItem6.AddItems(new DevExpress.XtraBars.BarItem[] {
                this.miCarry,
                this.miHo,
                this.miVert,
                this.miNagvit,
                this.barButtonItem34});

            this.miNewWindowsOpen.Caption = "新窗口打开";
            this.miNewWindowsOpen.Name = "miNewWindowsOpen";
            this.miNewWindowsOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miNewWindowsOpen_ItemClick);

            this.miDelegateStart.Caption = "委托交易";
            this.miDelegateStart.Visibility = BarItemVisibility.Never;
            this.miDelegateStart.Name = "miDelegateStart";
            this.miDelegateStart.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miDelegateStart_ItemClick);

            this.miTools.Caption = "工具";
            this.miTools.Name = "miTools";
            this.miTools.AddItems(new DevExpress.XtraBars.BarItem[] {
                this.mCounter,
                this.barInvestLog,
                this.btAddGoods,
                this.barMainWatch,
                this.barRadar,
                this.btnExportDate,
                this.barHKStockDataDistll,
                this.btnDomesticDistll,
                this.btnConditSelecedHK,
                this.btnQueryCCBC,
                this.btnQueryDerivatives,
                this.barButtonItem80,
                this.chkTools,
                this.chkStatusBar,
                this.barSubItem3,
                this.barNewsbar,
                this.barSubItem6,
                this.miNewWindowsOpen,
                this.miDelegateStart});

            this.barButtonItem35.Caption = "帮助";
            this.barButtonItem35.Name = "barButtonItem35";
            this.barButtonItem35.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem35_ItemClick);

            this.barButtonItem30.Caption = "操作手册";
            this.barButtonItem30.Name = "barButtonItem30";
            this.barButtonItem30.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem30_ItemClick);

            this.miCompanySite.Caption = "公司网站";
            this.miCompanySite.Name = "miCompanySite";
            this.miCompanySite.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miCompanySite_ItemClick);

            this.miCheckUpdate.Caption = "手动更新";
            this.miCheckUpdate.Name = "miCheckUpdate";
            this.miCheckUpdate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miCheckUpdate_ItemClick);

            this.barButtonItem29.Caption = "关于产品";
            this.barButtonItem29.Name = "barButtonItem29";
            this.barButtonItem29.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem29_ItemClick);

            this.miHelper.Caption = "帮助";
            this.miHelper.Name = "miHelper";
            this.miHelper.AddItems(new DevExpress.XtraBars.BarItem[] {
                this.barButtonItem35,
                this.barButtonItem30,
                this.miCompanySite,
                this.miCheckUpdate,
                this.barButtonItem29});

            this.miGoBack.Caption = "后退";
            this.miGoBack.Name = "miGoBack";
            this.miGoBack.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miGoBack_ItemClick);

            this.miGoForword.Caption = "前进";
            this.miGoForword.Name = "miGoForword";
            this.miGoForword.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miGoForword_ItemClick);

            this.miRefrush.Caption = "刷新";
            this.miRefrush.Name = "miRefrush";
            this.miRefrush.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miRefrush_ItemClick);

            this.barButtonItem2.Caption = "首页";
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);

            this.barNewF10.Caption = "F10";
            this.barNewF10.Name = "barNewF10";
            this.barNewF10.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barNewF10_ItemClick);

            this.barNewDataCenter.Caption = "数据中心";
            this.barNewDataCenter.Name = "barNewDataCenter";
            this.barNewDataCenter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barNewDataCenter_ItemClick);

            this.barNewAppraise.Caption = "评级";
            this.barNewAppraise.Name = "barNewAppraise";
            this.barNewAppraise.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barNewAppraise_ItemClick);

            this.miQuoteListFirstPage.Caption = "首页";
            this.miQuoteListFirstPage.Name = "miQuoteListFirstPage";
            this.miQuoteListFirstPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miQuoteListFirstPage_ItemClick);

            this.miQuoteListPrevPage.Caption = "上页";
            this.miQuoteListPrevPage.Name = "miQuoteListPrevPage";
            this.miQuoteListPrevPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miQuoteListPrevPage_ItemClick);

            this.miQuoteListPrev.Caption = "上一个";
            this.miQuoteListPrev.Name = "miQuoteListPrev";
            this.miQuoteListPrev.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miQuoteListPrev_ItemClick);

            this.miQuoteListNext.Caption = "下一个";
            this.miQuoteListNext.Name = "miQuoteListNext";
            this.miQuoteListNext.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miQuoteListNext_ItemClick);

            this.miQuoteListNextPage.Caption = "下页";
            this.miQuoteListNextPage.Name = "miQuoteListNextPage";
            this.miQuoteListNextPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miQuoteListNextPage_ItemClick);

            this.miQuoteListLastPage.Caption = "末页";
            this.miQuoteListLastPage.Name = "miQuoteListLastPage";
            this.miQuoteListLastPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miQuoteListLastPage_ItemClick);

            this.mQuoteExport.Caption = "导出";
            this.mQuoteExport.Name = "mQuoteExport";
            this.mQuoteExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mQuoteExport_ItemClick);

            this.mQuoteOptional.Caption = "自选股";
            this.mQuoteOptional.Name = "mQuoteOptional";
            this.mQuoteOptional.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mQuoteOptional_ItemClick);

            this.mrelatingPrice.Caption = "联动";
            this.mrelatingPrice.Name = "mrelatingPrice";
            this.mrelatingPrice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mrelatingPrice_ItemClick);

            this.barArtAnalyse.Caption = "分析";
            this.barArtAnalyse.Name = "barArtAnalyse";
            this.barArtAnalyse.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barArtAnalyse_ItemClick);

            this.QuoteMinuteTikView.Caption = "分时图";
            this.QuoteMinuteTikView.Name = "QuoteMinuteTikView";
            this.QuoteMinuteTikView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.QuoteMinuteTikView_ItemClick);

            this.barlistOpenMutilStock.Caption = "多股同列";
            this.barlistOpenMutilStock.Name = "barlistOpenMutilStock";
            this.barlistOpenMutilStock.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barlistOpenMutilStock_ItemClick);

            this.miFontStyleChanger.Edit = this.repositoryItemRadioGroup1;
            this.miFontStyleChanger.Name = "miFontStyleChanger";

            this.miOpenFontStyle.Caption = "字体";
            this.miOpenFontStyle.Name = "miOpenFontStyle";
            this.miOpenFontStyle.AddItems(new DevExpress.XtraBars.BarItem[] {
                this.miFontStyleChanger});
            this.miOpenFontStyle.Popup += new System.EventHandler(this.miOpenFontStyle_Popup);

            this.btnMinuteTikView.Caption = "分时";
            this.btnMinuteTikView.Name = "btnMinuteTikView";
            this.btnMinuteTikView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnMinuteTikView_ItemClick);

            this.btnKLineView.Caption = "K线";
            this.btnKLineView.Name = "btnKLineView";
            this.btnKLineView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnKLineView_ItemClick);

            this.btnOnLineView.Caption = "盘口";
            this.btnOnLineView.Name = "btnOnLineView";
            this.btnOnLineView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOnLineView_ItemClick);

            this.bckLine.Caption = "画线工具";
            this.bckLine.Name = "bckLine";
            this.bckLine.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bckLine_CheckedChanged);

            this.barCheckItem1.Caption = "未复权";
            this.barCheckItem1.Name = "barCheckItem1";
            this.barCheckItem1.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItem1_CheckedChanged);

            this.barCheckItem2.Caption = "前复权";
            this.barCheckItem2.Name = "barCheckItem2";
            this.barCheckItem2.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItem2_CheckedChanged);

            this.barCheckItem3.Caption = "等比前复权";
            this.barCheckItem3.Name = "barCheckItem3";
            this.barCheckItem3.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItem3_CheckedChanged);

            this.barCheckItem4.Caption = "后复权";
            this.barCheckItem4.Name = "barCheckItem4";
            this.barCheckItem4.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItem4_CheckedChanged);

            this.barSubItem4.Caption = "复权";
            this.barSubItem4.Name = "barSubItem4";
            this.barSubItem4.AddItems(new DevExpress.XtraBars.BarItem[] {
                this.barCheckItem1,
                this.barCheckItem2,
                this.barCheckItem3,
                this.barCheckItem4});
            this.barSubItem4.ItemPress += new DevExpress.XtraBars.ItemClickEventHandler(this.barSubItem4_ItemPress);

            this.barButtonItem57.Caption = "上一个";
            this.barButtonItem57.Name = "barButtonItem57";
            this.barButtonItem57.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem57_ItemClick);

            this.barButtonItem58.Caption = "下一个";
            this.barButtonItem58.Name = "barButtonItem58";
            this.barButtonItem58.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem58_ItemClick);

            this.miMoveChart.Caption = "转长期线";
            this.miMoveChart.Name = "miMoveChart";
            this.miMoveChart.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miMoveChart_ItemClick);

            this.barButtonItem59.Caption = "公式";
            this.barButtonItem59.Name = "barButtonItem59";
            this.barButtonItem59.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem59_ItemClick);

            this.barButtonItem56.Caption = "导出Excel";
            this.barButtonItem56.Name = "barButtonItem56";
            this.barButtonItem56.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem56_ItemClick);

            this.barButtonItem60.Caption = "券商F10";
            this.barButtonItem60.Name = "barButtonItem60";
            this.barButtonItem60.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem60_ItemClick);

            this.barButtonItem61.Caption = "券商资讯";
            this.barButtonItem61.Name = "barButtonItem61";
            this.barButtonItem61.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem61_ItemClick);

            this.miAddoptional.Caption = "添加自选股";
            this.miAddoptional.Name = "miAddoptional";
            this.miAddoptional.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miAddoptional_ItemClick);

            this.mi_QuoteRelevance.Caption = "品种联动";
            this.mi_QuoteRelevance.Name = "mi_QuoteRelevance";
            this.mi_QuoteRelevance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mi_QuoteRelevance_ItemClick);

            this.miQuoteRelevance.Caption = "物品联动";
            this.miQuoteRelevance.Name = "miQuoteRelevance";
            this.miQuoteRelevance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miQuoteRelevance_ItemClick);

            this.barMutliStock.Caption = "多股同列";
            this.barMutliStock.Name = "barMutliStock";
            this.barMutliStock.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barMutliStock_ItemClick);

            this.barButtonItem36.Caption = "水平直线";
            this.barButtonItem36.Tag = 1;
            this.barButtonItem36.Name = "barButtonItem36";
            this.barButtonItem36.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Drawing_ItemClick);

            this.barButtonItem37.Caption = "斜率直线";
            this.barButtonItem37.Tag = 2;
            this.barButtonItem37.Name = "barButtonItem37";
            this.barButtonItem37.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Drawing_ItemClick);

            this.barButtonItem38.Caption = "成角度直线";
            this.barButtonItem38.Tag = 3;
            this.barButtonItem38.Name = "barButtonItem38";
            this.barButtonItem38.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Drawing_ItemClick);

            this.barButtonItem39.Caption = "竖直直线";
            this.barButtonItem39.Tag = 9;
            this.barButtonItem39.Name = "barButtonItem39";
            this.barButtonItem39.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Drawing_ItemClick);

            this.barButtonItem40.Caption = "矩形";
            this.barButtonItem40.Tag = 5;
            this.barButtonItem40.Name = "barButtonItem40";
            this.barButtonItem40.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Drawing_ItemClick);

            this.barDrawOnOff.Caption = "隐藏画线";
            this.barDrawOnOff.Name = "barDrawOnOff";
            this.barDrawOnOff.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barDrawOnOff_ItemClick);

            this.miSetDrawLeft.Caption = "左";
            this.miSetDrawLeft.Tag = 1;
            this.miSetDrawLeft.Name = "miSetDrawLeft";
            this.miSetDrawLeft.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miSetDrawPosition_ItemClick);

            this.miSetDrawTop.Caption = "上";
            this.miSetDrawTop.Tag = 2;
            this.miSetDrawTop.Name = "miSetDrawTop";
            this.miSetDrawTop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miSetDrawPosition_ItemClick);

            this.MiSetDrawRight.Caption = "右";
            this.MiSetDrawRight.Tag = 3;
            this.MiSetDrawRight.Name = "MiSetDrawRight";
            this.MiSetDrawRight.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miSetDrawPosition_ItemClick);

            this.miSetDrawInit.Caption = "浮动";
            this.miSetDrawInit.Tag = 4;
            this.miSetDrawInit.Name = "miSetDrawInit";
            this.miSetDrawInit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miSetDrawPosition_ItemClick);

            this.miSetDrawBottom.Caption = "下";
            this.miSetDrawBottom.Tag = 5;
            this.miSetDrawBottom.Name = "miSetDrawBottom";
            this.miSetDrawBottom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miSetDrawPosition_ItemClick);

            this.barSubItem2.Caption = "位置";
            this.barSubItem2.Name = "barSubItem2";
            this.barSubItem2.AddItems(new DevExpress.XtraBars.BarItem[] {
                this.miSetDrawLeft,
                this.miSetDrawTop,
                this.MiSetDrawRight,
                this.miSetDrawInit,
                this.miSetDrawBottom});
            this.barSubItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barSubItem2_ItemClick);

            this.miQuoteDetailPrevPage.Caption = "上一页";
            this.miQuoteDetailPrevPage.Name = "miQuoteDetailPrevPage";
            this.miQuoteDetailPrevPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miQuoteDetailPrevPage_ItemClick);

            this.miQuoteDetailNextPage.Caption = "下一页";
            this.miQuoteDetailNextPage.Name = "miQuoteDetailNextPage";
            this.miQuoteDetailNextPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miQuoteDetailNextPage_ItemClick);

            this.miToolRelevance.Caption = "品种联动";
            this.miToolRelevance.Name = "miToolRelevance";
            this.miToolRelevance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miToolRelevance_ItemClick);

            this.btnExportFJ.Caption = "导出";
            this.btnExportFJ.Name = "btnExportFJ";
            this.btnExportFJ.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExportFJ_ItemClick);

            this.barFourStock.Caption = "四股";
            this.barFourStock.Name = "barFourStock";
            this.barFourStock.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barFourStock_ItemClick);

            this.barSixStock.Caption = "六股";
            this.barSixStock.Name = "barSixStock";
            this.barSixStock.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barSixStock_ItemClick);

            this.barNineStock.Caption = "九股";
            this.barNineStock.Name = "barNineStock";
            this.barNineStock.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barNineStock_ItemClick);

            this.barPreviousPage.Caption = "上一页";
            this.barPreviousPage.Name = "barPreviousPage";
            this.barPreviousPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barPreviousPage_ItemClick);

            this.barNextPage.Caption = "下一页";
            this.barNextPage.Name = "barNextPage";
            this.barNextPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barNextPage_ItemClick);

            this.barMultiStockMinuteTik.Caption = "分时图";
            this.barMultiStockMinuteTik.Name = "barMultiStockMinuteTik";
            this.barMultiStockMinuteTik.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barMultiStockMinuteTik_ItemClick);

            this.barMutiStockKLine.Caption = "K线图";
            this.barMutiStockKLine.Name = "barMutiStockKLine";
            this.barMutiStockKLine.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barMutiStockKLine_ItemClick);

            this.barButtonItem62.Caption = "分时";
            this.barButtonItem62.Tag = CycleType.Tik;
            this.barButtonItem62.Name = "barButtonItem62";
            this.barButtonItem62.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MutiStockChangeCyc_ItemClick);

            this.barButtonItem63.Caption = "日K";
            this.barButtonItem63.Tag = CycleType.日线;
            this.barButtonItem63.Name = "barButtonItem63";
            this.barButtonItem63.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MutiStockChangeCyc_ItemClick);

            this.barButtonItem64.Caption = "周K";
            this.barButtonItem64.Tag = CycleType.时间分割线开始;
            this.barButtonItem64.Name = "barButtonItem64";
            this.barButtonItem64.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MutiStockChangeCyc_ItemClick);

            this.miPrintPreview.Caption = "打印预览";
            this.miPrintPreview.Name = "miPrintPreview";
            this.miPrintPreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miPrintPreview_ItemClick);

            this.miPrint2File.Caption = "打印到文件";
            this.miPrint2File.Name = "miPrint2File";
            this.miPrint2File.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miPrint2File_ItemClick);

            this.chkBlack2White.Caption = "黑白反转";
            this.chkBlack2White.Name = "chkBlack2White";
            this.chkBlack2White.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.chkBlack2White_CheckedChanged);

            this.miWelcome.Caption = "欢迎您:";
            this.miWelcome.Name = "miWelcome";

            this.miUserName.Caption = "";
            this.miUserName.Name = "miUserName";

            this.miOperateState.Caption = "";
            this.miOperateState.Name = "miOperateState";

            this.miMarquee.Visibility = BarItemVisibility.Never;
            this.miMarquee.Edit = this.repositoryItemMarqueeProgressBar1;
            this.miMarquee.Name = "miMarquee";

            this.barConditon.Caption = "条件预警";
            this.barConditon.ImageIndex = 2;
            this.barConditon.Name = "barConditon";
            this.barConditon.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barConditon_ItemClick);

            this.barCkMyfromation.Caption = "资讯门户";
            this.barCkMyfromation.Name = "barCkMyfromation";
            this.barCkMyfromation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCkMyfromation_ItemClick);

            this.barButtonItem4.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barButtonItem4.Caption = "连接状态";
            this.barButtonItem4.ImageIndex = 0;
            this.barButtonItem4.Name = "barButtonItem4";
            this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);

            this.miHKStock.Name = "miHKStock";

            this.miDStock.Name = "miDStock";

            this.miRanking.Name = "miRanking";

            this.miOptional.Name = "miOptional";

            this.miHotPate.Name = "miHotPate";

            this.barSubItem1.Name = "barSubItem1";

            this.barSubItem5.Name = "barSubItem5";

            this.barSubItem7.Name = "barSubItem7";

            this.barButtonItem33.Name = "barButtonItem33";
            this.barButtonItem33.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem33_ItemClick);

            this.miCaijing.Name = "miCaijing";

            this.barButtonItem77.Name = "barButtonItem77";

            this.barButtonItem78.Name = "barButtonItem78";

            this.barButtonItem79.Name = "barButtonItem79";

            this.barButtonItem81.Name = "barButtonItem81";

            this.barButtonItem82.Name = "barButtonItem82";

            this.barButtonItem41.Name = "barButtonItem41";

            this.barButtonItem42.Name = "barButtonItem42";

            this.barButtonItem43.Name = "barButtonItem43";

            this.barButtonItem44.Name = "barButtonItem44";

            this.barButtonItem45.Name = "barButtonItem45";

            this.barButtonItem46.Name = "barButtonItem46";

            this.barButtonItem47.Name = "barButtonItem47";

            this.barButtonItem48.Name = "barButtonItem48";

            this.barButtonItem49.Name = "barButtonItem49";

            this.barButtonItem50.Name = "barButtonItem50";

            this.barButtonItem51.Name = "barButtonItem51";

            this.barButtonItem52.Name = "barButtonItem52";

            this.barButtonItem53.Name = "barButtonItem53";

            this.barButtonItem54.Name = "barButtonItem54";

            this.barButtonItem55.Name = "barButtonItem55";

            this.barButtonItem65.Name = "barButtonItem65";

            this.barButtonItem66.Name = "barButtonItem66";

            this.barButtonItem67.Name = "barButtonItem67";

            this.barButtonItem68.Name = "barButtonItem68";

            this.barButtonItem69.Name = "barButtonItem69";

            this.barButtonItem70.Name = "barButtonItem70";

            this.barButtonItem71.Name = "barButtonItem71";

            this.barButtonItem72.Name = "barButtonItem72";

            this.barButtonItem73.Name = "barButtonItem73";

            this.barButtonItem74.Name = "barButtonItem74";

            this.barButtonItem75.Name = "barButtonItem75";

            this.barButtonItem76.Name = "barButtonItem76";

            this.barNewsButtom.Name = "barNewsButtom";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Name = "barDockControlTop";
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Name = "barDockControlBottom";
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Name = "barDockControlLeft";
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Name = "barDockControlRight";
            // 
            // repositoryItemRadioGroup1: the values are QuoteGridFontStyle's, as ints
            // 
            this.repositoryItemRadioGroup1.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem((int)QuoteGridFontStyle.Normal, "标准字体"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem((int)QuoteGridFontStyle.Large, "大字体"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem((int)QuoteGridFontStyle.ExtraLarge, "特大字体")});
            this.repositoryItemRadioGroup1.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryItemRadioGroup1_EditValueChanging);
            // 
            // xtraTabbedMdiManager1
            // 
            this.xtraTabbedMdiManager1.MdiParent = this;
            this.xtraTabbedMdiManager1.SelectedPageChanged += new System.EventHandler(this.xtraTabbedMdiManager1_SelectedPageChanged);
            this.xtraTabbedMdiManager1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.xtraTabbedMdiManager1_MouseUp);
            // 
            // imageList1: 0 link up, 1 link down, 2 alerts idle, 3 alerts running (blank placeholders)
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            for (int i = 0; i < 4; i++)
            {
                this.imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));
            }
            // 
            // timer1: the link check
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2: hides the cache progress a while after the last report
            // 
            this.timer2.Interval = 5000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // InfromTime
            // 
            this.InfromTime.Enabled = true;
            this.InfromTime.Interval = 1000;
            this.InfromTime.Tick += new System.EventHandler(this.InfromTime_Tick);
            // 
            // contextMenuStrip1: the tab header menu
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCurrClose,
            this.miCloseRest});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // miCurrClose
            // 
            this.miCurrClose.Name = "miCurrClose";
            this.miCurrClose.Text = "关闭当前窗口";
            this.miCurrClose.Click += new System.EventHandler(this.miCurrClose_Click);
            // 
            // miCloseRest
            // 
            this.miCloseRest.Name = "miCloseRest";
            this.miCloseRest.Text = "关闭其他窗口";
            this.miCloseRest.Click += new System.EventHandler(this.miCloseRest_Click);
            // 
            // contextMenuStrip2: the tray icon's menu
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miResumeMainForm});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            // 
            // miResumeMainForm
            // 
            this.miResumeMainForm.Name = "miResumeMainForm";
            this.miResumeMainForm.Text = "恢复主窗口";
            this.miResumeMainForm.Click += new System.EventHandler(this.miResumeMainForm_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip2;
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // quoteStaticBar1
            // 
            this.quoteStaticBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.quoteStaticBar1.Name = "quoteStaticBar1";
            this.quoteStaticBar1.Size = new System.Drawing.Size(900, 21);
            this.quoteStaticBar1.ItemDoubleClick += new System.EventHandler(this.quoteStaticBar1_ItemDoubleClick);
            // 
            // quoteNewsLane1
            // 
            this.quoteNewsLane1.Name = "quoteNewsLane1";
            this.quoteNewsLane1.Size = new System.Drawing.Size(900, 20);
            this.quoteNewsLane1.Visible = false;
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(1024, 720);
            this.Controls.Add(this.quoteNewsLane1);
            this.Controls.Add(this.quoteStaticBar1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.Text = "MainForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MainForm_KeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyUp);
            this.Leave += new System.EventHandler(this.MainForm_Leave);
            this.LocationChanged += new System.EventHandler(this.MainForm_LocationChanged);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
