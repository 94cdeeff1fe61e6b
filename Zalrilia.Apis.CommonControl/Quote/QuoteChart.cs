/*
 * Hosts an external chart view inside an owner-drawn ListView: the integer form of that ListView's
 * window handle identifies the view in nearly every QuoteChartManager call, and most commands are
 * posted to it as numbered messages. Assigning Goods turns the goods into a WareAttributeClass
 * through ConverWare, and CreateView registers it, then either creates the view the first time or
 * updates it afterwards. Cycle changes reach the view from the cycle bar, the CycleType property,
 * ChartMainCycChange and ChartF8, each of which posts FUN_CHANGE_VIEW_CYCLE or message 1139. Index
 * lists are rebuilt by parsing the text from GetViewIndexInfo into CurrMainIndex and CurrFIndex.
 * Handlers for QuoteChartManager's static events are added in the constructor and removed in
 * Dispose, and this view's handle is kept in the shared CreatedChartHandle list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.Data;
using FINANCEPRICELib;
using Zalrilia.Apis.CommonControl.Quote.Chart;
using System.Collections.ObjectModel;
using Zalrilia.Diagnostics;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// K线图表
    /// </summary>
    public partial class QuoteChart : UserControl
    {
        /// <summary>
        /// Backing field for DrawState. SetChartDisplayState sets it, and UpdateDrawState passes it
        /// to QuoteChartManager.HideDrawChart.
        /// </summary>
        private bool m_DrawState;
        public bool DrawState
        {
            get
            {
                return this.m_DrawState;
            }
            set
            {
                this.m_DrawState = value;
            }
        }

        /// <summary>
        /// Starts as the screen cursor position at construction. Control_MouseClick later
        /// overwrites it with e.Location, which is relative to the control that raised the click.
        /// The KLine menu popup path raises MouseClick with screen coordinates, so the stored point
        /// may be in either coordinate space.
        /// </summary>
        System.Drawing.Point rightMousePoint = Cursor.Position;//右键时鼠标的位置
        public Point RightMousePoint
        {
            get { return this.rightMousePoint; }
        }

        /// <summary>
        /// While true, the Goods setter recomputes IsDefaultCycle whenever one goods replaces
        /// another. While false, IsDefaultCycle keeps whatever value it already had.
        /// </summary>
        private bool m_IsSetDefaultCycle = true;
        public bool IsSetDefaultCycle
        {
            get { return this.m_IsSetDefaultCycle; }
            set { this.m_IsSetDefaultCycle = value; }
        }

        /// <summary>
        /// 报表数据,只读方式,不可直接修改... 要读,直接在此
        /// </summary>
        private QuoteGoods m_goods;
        public QuoteGoods Goods
        {
            get { return this.m_goods; }
            // IsDefaultCycle is only decided when a previous goods exists. It becomes true when
            // the category changes, so CreateView applies Config.DefaultCycle; it becomes false
            // within the same category, so the current cycle stays. On the very first assignment
            // it keeps its initial true.
            set
            {
                if (m_goods != null && m_IsSetDefaultCycle)//切换品种时判断是否设置K线的默认周期与品种的设置一致
                {
                    if (m_goods.Category != value.Category)
                    {
                        IsDefaultCycle = true;//若品类不同,重新设置默认周期
                    }
                    else
                    {
                        IsDefaultCycle = false;
                    }
                }


                this.m_goods = value;

                // The view is rebuilt here only once both the list view handle and this control
                // exist. Before that, QuoteChart_Load or m_listView1_HandleCreated calls
                // CreateView with the goods stored above. A call from another thread is marshalled
                // with Invoke.
                if (this.m_listView1.IsHandleCreated && this.Created)
                {
                    if (this.m_listView1.InvokeRequired)
                    {
                        this.m_listView1.Invoke(new MethodInvoker(CreateView));
                    }
                    else
                    {
                        this.CreateView();
                    }
                }
            }
        }
        /// <summary>
        /// Filled by CreateView from the current Goods. It stays null until CreateView has run with
        /// a non-null Goods, and UpdateTradeDate relies on it.
        /// </summary>
        private WareAttributeClass m_Ware;
        internal WareAttributeClass Ware
        {
            get { return this.m_Ware; }
        }

        /// <summary>
        /// Cached integer form of the list view's window handle, used as the view id for
        /// QuoteChartManager. It is 0 until the list view handle first exists, which CloseStatFrom
        /// and SetHistoryTimer test for.
        /// </summary>
        int m_ViewHanlde;
        public int ViewHanlde
        {
            get
            {
                // Each read refreshes the cache while the handle exists, so a recreated list view
                // handle is picked up. The read is marshalled with Invoke only when this control
                // already has a handle; otherwise it runs on the calling thread. With no list view
                // handle the last cached value is returned.
                if (this.m_listView1.IsHandleCreated)
                {
                    if (this.IsHandleCreated && this.InvokeRequired)
                    {
                        this.Invoke(new MethodInvoker(InternalGetViewHandle));
                    }
                    else
                    {
                        this.InternalGetViewHandle();
                    }
                }
                return this.m_ViewHanlde;
            }
        }
        private void InternalGetViewHandle()
        {
            this.m_ViewHanlde = this.m_listView1.Handle.ToInt32();
        }

        /// <summary>
        /// 当菜单选中项发生变化时候引发
        /// </summary>
        [Category("Event"), Description("当菜单选中项发生变化时候引发")]
        public event EventHandler ChangeMenuItem;

        /// <summary>
        /// Raised from the cycle bar's CurrentCycleChanged handler after the new cycle has been
        /// posted to the view.
        /// </summary>
        public event EventHandler CycleTypeChange;

        private CycleType m_CycleType;
        public CycleType CycleType
        {
            get { return this.m_CycleType; }
            // An equal value is ignored. A new value is stored first, then ChangeCycleType syncs
            // the cycle bar and raises ChangeMenuItem. This setter posts nothing to the view;
            // callers such as ChartMainCycChange post FUN_CHANGE_VIEW_CYCLE themselves.
            set
            {
                if (this.CycleType != value)
                {
                    this.m_CycleType = value;
                    ChangeCycleType(value);
                }
            }
        }
        public void ChangeCycleType(CycleType cyc)
        {
            this.IniteMainMenu(cyc);
            if (this.ChangeMenuItem != null)
            {
                // ChangeMenuItem is raised with null event args, so handlers cannot read e.
                this.ChangeMenuItem(this, null);
            }
        }

        public void ChartMainCycChange(CycleType cyc)
        {
            // Handles M_Min, D_Day and M_1120 only. Each sets CycleType, shows the bar and posts
            // the cycle's int value with FUN_CHANGE_VIEW_CYCLE. Any other cycle does nothing and
            // posts nothing.
            switch (cyc)
            {
                case CycleType.M_Min:
                    this.CycleType = CycleType.M_Min;
                    this.quoteChartCycleBar1.Visible = true;
                    QuoteChartManager.PostMessage(ViewHanlde, FUN_CHANGE_VIEW_CYCLE, (int)cyc, 0);
                    break;
                case CycleType.D_Day:
                    this.CycleType = CycleType.D_Day;
                    this.quoteChartCycleBar1.Visible = true;
                    QuoteChartManager.PostMessage(ViewHanlde, FUN_CHANGE_VIEW_CYCLE, (int)cyc, 0);
                    break;
                case CycleType.M_1120:
                    this.CycleType = CycleType.M_1120;
                    this.quoteChartCycleBar1.Visible = true;
                    QuoteChartManager.PostMessage(ViewHanlde, FUN_CHANGE_VIEW_CYCLE, (int)cyc, 0);
                    break;
            }
        }

        public void IniteMainMenu(CycleType cyc)
        {
            // Only these three cycles are mirrored into the cycle bar. Any other value leaves the
            // bar's selection as it was. Nothing is posted to the view here.
            switch (cyc)
            {
                case CycleType.M_Min:
                    this.quoteChartCycleBar1.Visible = true;
                    this.quoteChartCycleBar1.CurrentCycle = CycleType.M_Min;
                    break;
                case CycleType.M_1120:
                    this.quoteChartCycleBar1.Visible = true;
                    this.quoteChartCycleBar1.CurrentCycle = CycleType.M_1120;
                    break;
                case CycleType.D_Day:
                    this.quoteChartCycleBar1.Visible = true;
                    this.quoteChartCycleBar1.CurrentCycle = CycleType.D_Day;
                    break;
            }
        }

        /// <summary>
        /// When IsKLineMinuteTik is true, ConverWare copies this text into TradeDate as it is,
        /// instead of formatting Config.TradeDate.
        /// </summary>
        private string m_KLineMinuteDate;
        public string KLineMinuteDate
        {
            get { return this.m_KLineMinuteDate; }
            set { this.m_KLineMinuteDate = value; }
        }

        private bool m_IsKLineMinuteTik;
        public bool IsKLineMinuteTik
        {
            get { return this.m_IsKLineMinuteTik; }
            set { this.m_IsKLineMinuteTik = value; }
        }

        /// <summary>
        /// True once CreateChartView has run for the current list view handle. HandleDestroyed
        /// clears it, so a recreated handle gets CreateChartView again rather than UpdateChartView.
        /// </summary>
        private bool m_IsViewCreated;

        private WareAttributeClass ConverWare(QuoteGoods goods)
        {
            // A new ware object is built on each call from the goods' fields plus fixed values;
            // nothing is reused from m_Ware.
            WareAttributeClass ware = new WareAttributeClass();
            ware.Name = goods.Name;
            ware.Ware = goods.GoodsCode;
            ware.Type = "0";
            ware.HqKind = "1";
            ware.Rate = 1;
            ware.SellPoint = 0;
            ware.PriceDigit = 7;
            ware.PriceType = "1";
            ware.HqWare = goods.GoodsCode;
            ware.Logo = goods.GoodsCode;
            // Step size from decimal places: DecimalPlaces 2 gives 10^-2 = 0.01, and 0 gives 1.
            ware.HqDecimal = Math.Pow(10, (-goods.DecimalPlaces));
            ware.ShowDecimal = Math.Pow(10, (-goods.DecimalPlaces));

            int hqExchangeCode = 0;
            // TryParse writes 0 when ExchangeCode is null, empty or not numeric. HqExchangeCode is
            // then 0, while HqExchange keeps the raw text.
            int.TryParse(goods.ExchangeCode, out hqExchangeCode);
            ware.HqExchangeCode = hqExchangeCode;
            ware.HqExchange = goods.ExchangeCode;

            // Without Config, TradeHour and the trade date outside tick mode are not set and keep
            // the class defaults.
            if (goods.Config != null)
            {
                ware.TradeHour = goods.Config.Mark;//交易时间
            }
            ware.IsHasVolume = goods.HasVolume ? 1 : 0;

            if (IsKLineMinuteTik)
            {
                ware.TradeDate = this.KLineMinuteDate;
            }
            else
            {
                if (goods.Config != null)
                {
                    if (goods.ExchangeCode == "91")
                    {
                        // Only for exchange "91": a Config trade date on or after the server's
                        // current date sets TradeDayCloseOffset to -1. An earlier date leaves the
                        // offset at its default.
                        if (goods.Config.TradeDate >= ApplicationParamater.ServerTimeNow.Date)
                        {
                            ware.TradeDayCloseOffset = -1;

                        }
                    }
                    ware.TradeDate = goods.Config.TradeDate.ToString("yyyyMMdd");//交易日
                }
            }
            if (goods.ExchangeCode == "17" || goods.ExchangeCode == "18")
            {

                // Limits are ±10% of the previous close for exchanges "17" and "18" only. For
                // example Preclose 10 gives HighLimit about 11.0 and LowLimit 9.0, subject to
                // floating-point rounding.
                ware.HighLimit = (double)goods.Preclose * 1.1;
                ware.LowLimit = (double)goods.Preclose * 0.9;
            }

            return ware;
        }
        /// <summary>
        /// ,传入想要显示的指标数量,图形移除的方法
        /// </summary>
        /// <param name="count">
        /// 当传入的数量大于当前时候，方法通过调用
        ///   QuoteChartManager.AddIndex(ViewHanlde, StaticFIndex[i]);
        ///  CurrFIndex.Add(StaticFIndex[y]);
        ///  添加指标。例如：总共8个指标时候，返回这样的方法语句
        ///  QuoteChartManager.AddIndex(ViewHanlde, StaticFIndex[i]);
        ///  CurrFIndex.Add(StaticFIndex[3]);
        ///  QuoteChartManager.AddIndex(ViewHanlde, StaticFIndex[i]);
        ///  CurrFIndex.Add(StaticFIndex[4]);
        ///  当传入的数量小于当前指标数量时候，方法通过调用
        ///   QuoteChartManager.DeleteIndex(ViewHanlde, CurrFIndex[ab]);
        ///   停用指标。
        /// </param>
        public void SetViewWindons(int count)
        {
            // Rebuilds both index lists from GetViewIndexInfo. Spaces are removed, entries are
            // split on ';' and fields on ','. Field 0 is the name, and field 1 "1" or "2" sorts it
            // into main or secondary. Entries with fewer than three fields are dropped. For
            // example "MA,1,0;VOL,2,0;" gives main [MA] and secondary [VOL].
            CurrMainIndex.Clear();
            CurrFIndex.Clear();
            string info = QuoteChartManager.GetViewIndexInfo(this);
            info = info.Replace(" ", "");
            //获取主图指标与副图指标。

            string[] rs = info.Split(new char[] { ';' });
            foreach (string pParam in rs)
            {
                if (!string.IsNullOrEmpty(pParam))
                {
                    string[] indexparm = pParam.Split(new char[] { ',' });
                    if (indexparm.Length >= 3)
                    {
                        if (indexparm[1] == "1")
                        {
                            CurrMainIndex.Add(indexparm[0]);
                        }
                        else if (indexparm[1].Equals("2"))
                        {
                            CurrFIndex.Add(indexparm[0]);
                        }
                    }
                }
            }
            // Without volume, StaticFIndex[0] (VOL) is skipped. The start position moves one
            // further, and a growing count is bumped by one. Trace: no volume, CurrFIndex
            // [MACD,KDJ], count 4 → lCount 3, count 5 → adds RSI and MTM. With volume and
            // CurrFIndex [VOL,MACD], count 4 → adds KDJ and RSI.
            int lCount = CurrFIndex.Count;
            if (!this.Goods.HasVolume)
            {
                lCount = lCount + 1;
                if (count >= CurrFIndex.Count)
                {
                    count = count + 1;
                }
            }
            if (count > CurrFIndex.Count)
            {
                for (int i = lCount; i < count; i++)
                {
                    // StaticFIndex holds nine names, so i must stay below nine. A larger position
                    // makes the Collection indexer throw ArgumentOutOfRangeException.
                    QuoteChartManager.AddIndex(ViewHanlde, StaticFIndex[i]);
                    CurrFIndex.Add(StaticFIndex[i]);
                }

            }
            else if (count < CurrFIndex.Count)
            {
                // Deletes from position count to the end. For example with four secondaries and
                // count 2, CurrFIndex[2] and CurrFIndex[3] are removed from the view. CurrFIndex
                // itself is not shortened here; the next parse refreshes it.
                for (int i = count; i < CurrFIndex.Count; i++)
                {
                    QuoteChartManager.DeleteIndex(ViewHanlde, CurrFIndex[i]);

                }

            }

        }


        public QuoteChart()
        {
            // InitializeComponent must run before the handlers below, because m_listView1 and the
            // cycle bar exist only after it. InitCollicet must run before any index parsing reads
            // the collections.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            InitializeComponent();
            this.m_listView1.HandleCreated += new EventHandler(m_listView1_HandleCreated);
            this.m_listView1.HandleDestroyed += new EventHandler(m_listView1_HandleDestroyed);
            this.m_listView1.GotFocus += new EventHandler(m_listView1_GotFocus);
            this.quoteChartCycleBar1.GotFocus += new EventHandler(quoteChartCycleBar1_GotFocus);
            // Subscribes this instance to QuoteChartManager's static events and calls
            // QuoteChartManager.Init. This happens for every constructed chart.
            RegisterEvent();
            InitCollicet();
        }

        private void m_listView1_GotFocus(object sender, EventArgs e)
        {
            OnGotFocus(e);
        }
        /// <summary>
        /// Focus that lands on this control is passed on to the list view that hosts the chart
        /// view.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.m_listView1.Focus();
        }
        /// <summary>
        /// Focus that lands on the cycle bar is also sent back to the list view.
        /// </summary>
        private void quoteChartCycleBar1_GotFocus(object sender, EventArgs e)
        {
            this.m_listView1.Focus();
        }
        private void InitCollicet()
        {
            CurrFIndex = new Collection<string>();
            CurrMainIndex = new Collection<string>();
            StaticFIndex = new Collection<string>();
            // The position in this list is what SetViewWindons uses to pick which secondary index
            // to add: 0 is VOL, through 8, which is BRAR.
            StaticFIndex.Add("VOL");
            StaticFIndex.Add("MACD");
            StaticFIndex.Add("KDJ");
            StaticFIndex.Add("RSI");
            StaticFIndex.Add("MTM");
            StaticFIndex.Add("DMI");
            StaticFIndex.Add("VR");
            StaticFIndex.Add("BIAS");
            StaticFIndex.Add("BRAR");

        }
        void m_listView1_HandleDestroyed(object sender, EventArgs e)
        {
            // Uses the cached handle to remove the view from the shared list, so a later
            // CreateView registers a fresh handle.
            this.m_IsViewCreated = false;
            if (QuoteChartManager.CreatedChartHandle.Contains(this.ViewHanlde))
            {
                QuoteChartManager.CreatedChartHandle.Remove(this.ViewHanlde);
            }
        }

        private void CreateView()
        {
            // Without a list view handle nothing happens. Without Goods only the handle is
            // registered. Called from Load, from HandleCreated and from the Goods setter.
            if (this.m_listView1.IsHandleCreated)
            {
                AddViewHandleToList(this.ViewHanlde);
                if (this.Goods != null)
                {
                    WareAttributeClass ware = ConverWare(this.Goods);
                    this.m_Ware = ware;
                    QuoteChartManager.AddWare(this.Ware);
                    if (m_IsViewCreated)
                    {
                        // The default cycle is applied before the view is updated. IniteMainMenu
                        // mirrors only M_Min, D_Day and M_1120 into the bar, so when the bar is
                        // visible the line below replaces any other default with the bar's current
                        // cycle.
                        if (IsDefaultCycle && Goods.Config != null)
                        {
                            this.CycleType = Goods.Config.DefaultCycle;
                        }
                        QuoteChartManager.UpdateChartView(this);
                        SetAreaVisible(ChartArea.CycleTip, false);
                        if (this.quoteChartCycleBar1.Visible)
                        {
                            this.CycleType = this.quoteChartCycleBar1.CurrentCycle;
                        }
                    }
                    else
                    {
                        if (IsDefaultCycle && Goods.Config != null)
                        {
                            this.CycleType = Goods.Config.DefaultCycle;
                        }
                        // The first call with a handle and goods creates the view, and every later
                        // call takes the UpdateChartView branch above until the handle is
                        // destroyed.
                        QuoteChartManager.CreateChartView(this);
                        this.m_IsViewCreated = true;
                        SetAreaVisible(ChartArea.CycleTip, false);
                        if (this.quoteChartCycleBar1.Visible)
                        {
                            this.CycleType = this.quoteChartCycleBar1.CurrentCycle;
                        }
                    }
                }

            }
        }
        private void AddViewHandleToList(int viewHandle)
        {
            // Keeps the shared handle list free of duplicates, since CreateView and AllowDrawLine
            // can both add the same handle.
            if (!QuoteChartManager.CreatedChartHandle.Contains(viewHandle))
            {
                QuoteChartManager.CreatedChartHandle.Add(viewHandle);
            }
        }
        private void QuoteChart_Load(object sender, EventArgs e)
        {
            // Load and HandleCreated both call CreateView. Whichever runs second finds
            // m_IsViewCreated set and updates the view instead of creating it.
            CreateView();
        }
        private void m_listView1_HandleCreated(object sender, EventArgs e)
        {
            // Caches the handle before CreateView so the view id is set in this callback without
            // waiting for a getter call.
            this.m_ViewHanlde = this.m_listView1.Handle.ToInt32();
            CreateView();
        }
        private void RegisterEvent()
        {
            QuoteChartManager.Init();
            // These are static events, so each chart instance receives every notification and its
            // handlers filter by goods or handle. The subscriptions keep this instance reachable
            // until UnregisterEvent runs in Dispose.
            QuoteChartManager.DrawLineClicked += new EventHandler<WareInfoArgs>(QuoteChartManager_DrawLineClicked);
            QuoteChartManager.ViewZoomIn += new EventHandler<WareInfoArgs>(QuoteChartManager_ViewZoomIn);
            QuoteChartManager.ViewZoomOut += new EventHandler<WareInfoArgs>(QuoteChartManager_ViewZoomOut);
            QuoteChartManager.MenuPopup += new EventHandler<MenuPopupEventArgs>(QuoteChartManager_MenuPoup);
            QuoteChartManager.ChartMoveLeve += new EventHandler<WareInfoArgs>(QuoteChartManager_ChartMoveLeve);
            this.m_listView1.MouseWheel += new MouseEventHandler(control_MouseWheel);
        }
        private void UnregisterEvent()
        {
            // Removing with a new delegate works because delegates compare equal when they have
            // the same target and method.
            QuoteChartManager.DrawLineClicked -= new EventHandler<WareInfoArgs>(QuoteChartManager_DrawLineClicked);
            QuoteChartManager.ViewZoomIn -= new EventHandler<WareInfoArgs>(QuoteChartManager_ViewZoomIn);
            QuoteChartManager.ViewZoomOut -= new EventHandler<WareInfoArgs>(QuoteChartManager_ViewZoomOut);
            QuoteChartManager.MenuPopup -= new EventHandler<MenuPopupEventArgs>(QuoteChartManager_MenuPoup);
            QuoteChartManager.ChartMoveLeve -= new EventHandler<WareInfoArgs> (QuoteChartManager_ChartMoveLeve);
            this.m_listView1.MouseWheel -= new MouseEventHandler(control_MouseWheel);
        }
        void QuoteChartManager_ChartMoveLeve(object sender, WareInfoArgs e)
        {
            if (Goods != null)
            {
                // Matches on exchange and goods code only, not on view handle. Every chart showing
                // the same goods reapplies its own level-move state.
                if (e.ExchangeCode == Goods.ExchangeCode && e.WareCode == Goods.GoodsCode)
                {
                    MoveLeveChart();
                }
            }
        }
        void QuoteChartManager_MineClicked(object sender, MineEventArgsEx e)
        {

        }

        void QuoteChartManager_AddToBoardClicked(object sender, WareInfoArgs e)
        {

        }
        void QuoteChartManager_DrawLineClicked(object sender, WareInfoArgs e)
        {

        }

        void QuoteChartManager_DelFromBoardClicked(object sender, WareInfoArgs e)
        {

        }
        bool m_IsZoom;
        void QuoteChartManager_ViewZoomIn(object sender, WareInfoArgs e)
        {
            if (this.Goods != null && e.ExchangeCode.Equals(this.Goods.ExchangeCode) && e.WareCode.Equals(this.Goods.GoodsCode))
            {
                // The sender's text must equal the handle's decimal text, so only the chart whose
                // view raised the event changes its zoom state.
                if (this.ViewHanlde.ToString() == sender.ToString())
                {
                    this.IsZoom = true;

                }
            }
        }
        void QuoteChartManager_ViewZoomOut(object sender, WareInfoArgs e)
        {
            if (this.Goods != null && e.ExchangeCode.Equals(this.Goods.ExchangeCode) && e.WareCode.Equals(this.Goods.GoodsCode))
            {
                if (this.ViewHanlde.ToString() == sender.ToString())
                {
                    this.IsZoom = false;

                }
            }
        }

        public bool IsZoom
        {
            get { return this.m_IsZoom; }
            // The private setter raises IsZoomChanged only when the value actually changes.
            private set
            {
                if (this.m_IsZoom != value)
                {
                    this.m_IsZoom = value;
                    this.OnIsZoomChanged();
                }
            }
        }
        /// <summary>
        ///  Occurs when the value of the IsZoom property changes.
        /// </summary>
        public event EventHandler IsZoomChanged
        {
            // Handlers are stored in the component's own EventHandlerList under the static
            // isZoomChanged key. The key is shared by all instances, but each instance has its own
            // list.
            add { this.Events.AddHandler(isZoomChanged, value); }
            remove { this.Events.RemoveHandler(isZoomChanged, value); }
        }
        private static readonly object isZoomChanged = new object();
        private void OnIsZoomChanged()
        {
            if (this.Events[isZoomChanged] != null)
            {
                ((EventHandler)this.Events[isZoomChanged])(this, EventArgs.Empty);
            }

        }
        private void Control_MouseUp(object sender, MouseEventArgs e)
        {
            this.OnMouseUp(e);
        }
        private void Control_Click(object sender, EventArgs e)
        {
            this.OnClick(e);
        }
        private void Control_MouseCaptureChanged(object sender, EventArgs e)
        {
            this.OnMouseCaptureChanged(e);
        }

        private void Control_MouseClick(object sender, MouseEventArgs e)
        {
            // Only records the click location and does not raise this control's MouseClick. It is
            // wired to both the list view's and this control's MouseClick.
            this.rightMousePoint = e.Location;
        }
        private void Control_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.OnMouseDoubleClick(e);
        }
        private void Control_DoubleClick(object sender, EventArgs e)
        {
            this.OnDoubleClick(e);
        }
        private void control_MouseWheel(object sender, MouseEventArgs e)
        {
            this.OnMouseWheel(e);
        }
        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            this.OnMouseDown(e);
        }
        #region 右键指标方法
        bool m_IsVialMenu = true;
        public bool IsVialMenu
        {
            get { return m_IsVialMenu; }
            set { this.m_IsVialMenu = value; }
        }

        void QuoteChartManager_MenuPoup(object sender, MenuPopupEventArgs e)
        {
            // Menus appear only while IsVialMenu is true and only for the view whose handle raised
            // the popup.
            if (IsVialMenu)
            {
                if (e.Hwnd == ViewHanlde)
                {
                    switch (e.MenuType)
                    {
                        case MenuType.KLine:
                            // Raises this control's MouseClick with a right button at the screen
                            // cursor position. That also stores screen coordinates in
                            // rightMousePoint through Control_MouseClick.
                            this.OnMouseClick(new MouseEventArgs(MouseButtons.Right, 1, Cursor.Position.X, Cursor.Position.Y, 0));
                            break;
                        case MenuType.Index:
                            // The screen position where the menu opens is saved so that the menu
                            // item handlers can send its Y, or "X,Y", back to the view.
                            m_MenuPoint = Cursor.Position;
                            this.CtMIndex.Show(Cursor.Position);
                            break;
                        case MenuType.Line:
                            m_MenuPoint = Cursor.Position;
                            this.DrawingLine.Show(Cursor.Position);
                            break;
                    }
                }
            }
        }
        public bool IsShowCrossLine(QuoteChart handler)
        {
            // Asks about the handle of the chart that is passed in, not this instance's handle.
            return QuoteChartManager.IsShowCrossLine(handler.ViewHanlde);
        }

        public void ChartRefresh()
        {
            QuoteChartManager.ChartRefresh();
        }
        public static void UpdateWarePreClose(QuoteChart iHandle, double preclose)
        {
            // Static; posts message 1138 to the given chart with the previous close as text and an
            // empty second parameter.
            QuoteChartManager.PostMessage(iHandle.ViewHanlde, 1138, preclose.ToString(), "");
        }
        #endregion

        #region 指标方法
        MainIndex m_mainViewIndex = MainIndex.None;
        public MainIndex MainViewIndex
        {
            set { this.m_mainViewIndex = value; }
            // The getter ignores m_mainViewIndex and queries the view again each time, so a value
            // given to the setter is not what the getter returns.
            get { return this.GetCurrChartMainIndex(); }
        }
        Rehanotation m_currRehanotation = Rehanotation.None;
        public Rehanotation CurrRehanotation
        {
            get { return this.m_currRehanotation; }
            set { this.m_currRehanotation = value; }
        }
        /// <summary>
        /// 主图指标
        /// </summary>
        Collection<string> CurrMainIndex;
        Collection<string> CurrFIndex;
        Collection<string> StaticFIndex;
        int m_viewCount;
        public int ViewCount
        {
            // Each read re-parses the view's index info, refreshes m_mainViewIndex and returns the
            // number of secondary indexes. m_viewCount, written by the setter, is not read by this
            // getter.
            get { return this.SetKLinkWindowsState(); }
            set { this.m_viewCount = value; }
        }
        /// <summary>
        /// 获取指标
        /// </summary>
        /// <returns></returns>
        private MainIndex GetCurrChartMainIndex()
        {
            CurrMainIndex.Clear();
            CurrFIndex.Clear();
            string info = QuoteChartManager.GetViewIndexInfo(this);
            info = info.Replace(" ", "");

            string[] rs = info.Split(new char[] { ';' });
            foreach (string pParam in rs)
            {
                if (!string.IsNullOrEmpty(pParam))
                {
                    string[] indexparm = pParam.Split(new char[] { ',' });
                    if (indexparm.Length >= 3)
                    {
                        if (indexparm[1] == "1")
                        {
                            CurrMainIndex.Add(indexparm[0]);
                        }
                        else if (indexparm[1].Equals("2"))
                        {
                            CurrFIndex.Add(indexparm[0]);
                        }
                    }
                }
            }
            // The main index kind comes from the second main entry. "K,1,0;BOLL,1,0;" gives Boll,
            // "K,1,0;MA,1,0;" gives MAL, and a single main entry gives None. The comparison
            // ignores case through ToUpper.
            if (CurrMainIndex.Count > 1)
            {
                if (CurrMainIndex[1].ToUpper() == "BOLL")
                {
                    return MainIndex.Boll;
                }
                else
                {
                    return MainIndex.MAL;
                }

            }
            return MainIndex.None;

        }
        private int SetKLinkWindowsState()
        {

            CurrMainIndex.Clear();
            CurrFIndex.Clear();
            string info = QuoteChartManager.GetViewIndexInfo(this);
            info = info.Replace(" ", "");

            string[] rs = info.Split(new char[] { ';' });
            foreach (string pParam in rs)
            {
                if (!string.IsNullOrEmpty(pParam))
                {
                    string[] indexparm = pParam.Split(new char[] { ',' });
                    if (indexparm.Length >= 3)
                    {
                        if (indexparm[1] == "1")
                        {
                            CurrMainIndex.Add(indexparm[0]);
                        }
                        else if (indexparm[1].Equals("2"))
                        {
                            CurrFIndex.Add(indexparm[0]);
                        }
                    }
                }
            }
            // m_mainViewIndex changes only when there are at least two main entries. With fewer,
            // it keeps its previous value.
            if (CurrMainIndex.Count > 1)
            {
                if (CurrMainIndex[1].ToUpper() == "BOLL")
                {
                    m_mainViewIndex = MainIndex.Boll;
                }
                else
                {
                    m_mainViewIndex = MainIndex.MAL;
                }
            }
            return CurrFIndex.Count;


        }
        public void ChangeIndex(int userMessager, string menuItem, string pram)
        {
            QuoteChartManager.PostMessage(ViewHanlde, userMessager, menuItem, pram);
        }
        public void ChangeCyceIndex(MenuItemMessage men)
        {
            // Only three menu messages change CycleType. Every value, mapped or not, is still
            // posted with message 1139.
            switch (men)
            {
                case MenuItemMessage.IDM_MIN_1120:
                    this.CycleType = CycleType.M_1120;
                    break;
                case MenuItemMessage.IDM_DAY2:
                    this.CycleType = CycleType.D_Day;
                    break;
                case MenuItemMessage.IDM_MIN:
                    this.CycleType = CycleType.M_Min;
                    break;
            }
            QuoteChartManager.PostMessage(ViewHanlde, 1139, (int)men, 0);
        }
        #endregion






        private void CheckStateAutoSet(ToolStripMenuItem mi)
        {
            // Acts like a radio group. When mi is checked, siblings in the same owner whose string
            // Tag equals mi's numeric Tag are unchecked. A null or non-numeric Tag makes TryParse
            // write 0, so siblings tagged "0" are unchecked. A sibling whose Tag is a boxed int
            // never matches the string.
            bool isCheck = mi.Checked;
            if (isCheck)
            {
                int idTag = -1;
                int.TryParse(string.Concat(string.Empty, mi.Tag), out idTag);
                if (idTag > -1)
                {
                    foreach (ToolStripItem fi in mi.Owner.Items)
                    {
                        if (fi is ToolStripMenuItem)
                        {
                            ToolStripMenuItem ffi = (ToolStripMenuItem)fi;
                            if (object.Equals(idTag.ToString(), ffi.Tag))
                            {
                                if (ffi != mi)
                                {
                                    ffi.Checked = !(isCheck);
                                }
                            }
                        }
                    }
                }
            }
        }

        public void ChartDispose()
        {
            QuoteChartManager.PostMessage(ViewHanlde, 1163, 0, 0);
        }
        bool m_isSetPreClose = true;
        public bool IsSetPreClose
        {
            get { return this.m_isSetPreClose; }
            set
            {
                this.m_isSetPreClose = value;
            }
        }
        #region 右键指标菜单

        private void tsmZBYFZS_Click(object sender, EventArgs e)
        {
            // Each indicator menu item posts message 1139 with its menu id and the Y coordinate
            // where the menu opened.
            QuoteChartManager.PostMessage(ViewHanlde, 1139, (int)MenuItemMessage.IDM_FORMULA_USAGE, m_MenuPoint.Y);
        }

        private void tsmTZZBCS_Click(object sender, EventArgs e)
        {
            QuoteChartManager.PostMessage(ViewHanlde, 1139, (int)MenuItemMessage.IDM_CHANGE_FORMULA_ARG, m_MenuPoint.Y);
        }

        private void tsmXGZBGS_Click(object sender, EventArgs e)
        {
            QuoteChartManager.PostMessage(ViewHanlde, 1139, (int)MenuItemMessage.IDM_CHANGE_FORMULA, m_MenuPoint.Y);
        }

        private void tsmSCDQZBGS_Click(object sender, EventArgs e)
        {
            QuoteChartManager.PostMessage(ViewHanlde, 1139, (int)MenuItemMessage.SAI_DELETE_INDEX, m_MenuPoint.Y);
        }

        


        /// <summary>
        /// Screen coordinates saved when the Index or Line menu pops up. It is (0,0) if neither
        /// menu has been shown.
        /// </summary>
        System.Drawing.Point m_MenuPoint;
        bool m_isDrawing = true;
        public bool AllowDrawLine
        {
            get { return this.m_isDrawing; }
            set
            {
                // Every assignment, even to the same value, re-syncs the handle's membership in
                // the shared list.
                this.m_isDrawing = value;
                OnAllowDrawChange();
            }
        }

        private void OnAllowDrawChange()
        {
            if (this.m_listView1.IsHandleCreated)
            {
                // This flag adds or removes the handle in CreatedChartHandle. CreateView also adds
                // the handle regardless of this flag, and HandleDestroyed and Dispose remove it.
                if (AllowDrawLine)
                {
                    if (!QuoteChartManager.CreatedChartHandle.Contains(ViewHanlde))
                    {
                        QuoteChartManager.CreatedChartHandle.Add(ViewHanlde);
                    }
                }
                else
                {
                    if (QuoteChartManager.CreatedChartHandle.Contains(ViewHanlde))
                    {
                        QuoteChartManager.CreatedChartHandle.Remove(ViewHanlde);
                    }
                }


            }
        }

        /// <summary>
        /// WM_USER is 0x400 = 1024, so FUN_DRAW_LINE is 1125 and FUN_CHANGE_VIEW_CYCLE is 1126.
        /// Other ids, such as 1138, 1139 and 1160 to 1165, are posted as literals elsewhere.
        /// </summary>
        const int WM_USER = 0x400;
        public static int FUN_CHANGE_STYLE_CYCLE = WM_USER + 100;
        static int FUN_DRAW_LINE = WM_USER + 101;
        static int FUN_CHANGE_VIEW_CYCLE = WM_USER + 102;
        static int FUN_CHANGE_VIEW_FQ = WM_USER + 105;
        static int FUN_SET_SHOWRECT = WM_USER + 106;
        static int FUN_SET_ENABLE_DRAW = WM_USER + 107;
        static int FUN_SET_DEL_INDEX = WM_USER + 108;
        static int FUN_SET_ADD_INDEX = WM_USER + 109;
        static int FUN_SET_DEL_ALL_INDEX = WM_USER + 110;
        static int FUN_SET_MOUSE_EVENT = WM_USER + 112;
        static int FUN_SET_ADD_WARE = WM_USER + 116;
        static int FUN_SET_TIKMIN_COORDINATE = WM_USER + 117; //分时K线
        static int FUN_SET_DEL_APPEND_WARE = WM_USER + 118;
        static int FUN_SET_APPEND_WARE_PRECLOSEE = WM_USER + 123;
        static int FUN_OPEN_CLICK_ViewPY = WM_USER + 132;
        /// <summary>
        /// 全局画线
        /// </summary>
        /// <param name="lintype">1表示水平直线，2斜率直线，3成角度直线，9竖直直线，5矩形</param>
        public void DrawLine(int lintype, int viewhanlde)
        {
            // Posts to the handle that is passed in, which may belong to another chart.
            QuoteChartManager.PostMessage(viewhanlde, FUN_DRAW_LINE, lintype, 0);
        }
        private void DeleteDrawLine()
        {
            // Sends the delete command id as text and the saved menu point as "X,Y". For example,
            // a point of (300,200) becomes "300,200".
            QuoteChartManager.PostMessage(ViewHanlde, FUN_DRAW_LINE, ((int)KLineCommand.IDM_GLOBAL_DELETE_PAINT).ToString(), string.Empty + m_MenuPoint.X + "," + m_MenuPoint.Y);


        }


        public void SetAreaVisible(ChartArea are, bool visible)
        {
            int state = 0;
            if (visible)
            {
                state = 1;
            }
            // The flag is sent as 1 for visible and 0 for hidden, together with the area's int
            // value.
            QuoteChartManager.PostMessage(ViewHanlde, FUN_SET_SHOWRECT, (int)are, state);
        }

        private void DeleteLine_Click(object sender, EventArgs e)
        {

            QuoteChartManager.PostMessage(ViewHanlde, FUN_DRAW_LINE, ((int)KLineCommand.IDM_GLOBAL_DELETE_PAINT).ToString(), string.Empty + m_MenuPoint.X + "," + m_MenuPoint.Y);
        }

        private void Drawproperty_Click(object sender, EventArgs e)
        {
            QuoteChartManager.PostMessage(ViewHanlde, 1139, "32901", string.Empty + m_MenuPoint.X + "," + m_MenuPoint.Y);
        }
        public void ExportQuoteDataToExcel()
        {

            QuoteChartManager.ExportDataToExcel(this);
        }

        bool f_ChartlevelMove;
        public void MoveChart()
        {
            // Toggles the flag. Each assignment posts the new state through MoveLeveChart when the
            // cycle allows it.
            if (this.ChartlevelMove)
            {
                this.ChartlevelMove = false;
            }
            else
            {
                this.ChartlevelMove = true;
            }


        }

        public bool ChartlevelMove
        {
            get { return this.f_ChartlevelMove; }
            set
            {
                f_ChartlevelMove = value;
                MoveLeveChart();
            }
        }

        void MoveLeveChart()
        {

            // Posts only when the cycle is neither D_Day nor M_Min, for example M_1120 or M_Min5.
            // It sends 1 for on and 0 for off.
            if (this.CycleType != CycleType.D_Day && this.CycleType != CycleType.M_Min)
            {
                QuoteChartManager.PostMessage(ViewHanlde, FUN_OPEN_CLICK_ViewPY, (this.ChartlevelMove ? 1 : 0), 0);
            }
        }

        public bool IsCrossLine
        {
            get { return QuoteChartManager.IsShowCrossLine(ViewHanlde); }
        }

        public void UpdateTradeDate()
        {
            // Requires that CreateView has built Ware and that Goods.Config is not null; otherwise
            // a NullReferenceException is thrown. It always formats Config.TradeDate, even in tick
            // mode.
            this.Ware.TradeDate = this.Goods.Config.TradeDate.ToString("yyyyMMdd");//交易日
            QuoteChartManager.UpdateWareAttribute(this.Ware);

        }

        /// <summary>
        /// Read by CreateView to decide whether Config.DefaultCycle replaces the current cycle. The
        /// Goods setter writes it.
        /// </summary>
        bool m_IsDefaultCycle = true;
        public bool IsDefaultCycle
        {
            get { return m_IsDefaultCycle; }
            set { this.m_IsDefaultCycle = value; }
        }

        public void ChangeChartAnalyseCycle(CycleType cyc)
        {
            // Moves the bar selection and posts the cycle without assigning CycleType directly.
            this.quoteChartCycleBar1.CurrentCycle = cyc;
            QuoteChartManager.PostMessage(ViewHanlde, FUN_CHANGE_VIEW_CYCLE, (int)cyc, 0);
        }

        public void ChangeChartAnalyseCycle(int p)
        {
            // The int is cast to CycleType without any range check and is posted unchanged.
            this.quoteChartCycleBar1.CurrentCycle = (CycleType)p;
            QuoteChartManager.PostMessage(ViewHanlde, FUN_CHANGE_VIEW_CYCLE, p, 0);
        }

        private void quoteChartCycleBar1_CurrentCycleChanged(object sender, EventArgs e)
        {
            // Focus returns to the chart first. Assigning CycleType then syncs the bar and raises
            // ChangeMenuItem if the cycle changed, before the view is told and listeners are
            // notified.
            this.m_listView1.Focus();
            CycleType cs = this.quoteChartCycleBar1.CurrentCycle;
            this.CycleType = cs;
            QuoteChartManager.PostMessage(ViewHanlde, FUN_CHANGE_VIEW_CYCLE, (int)cs, 0);
            if (this.CycleTypeChange != null)
            {
                this.CycleTypeChange(this, new EventArgs());
            }
        }

        public void ChartF8()
        {
            // Steps through a fixed ring: M_Min, D_Day, M_Tik, M_Min3 through M_Min240, M_1120
            // through M_1170, and back to M_Min. It acts only while the bar is visible; a cycle
            // outside the ring does nothing. CycleType is not assigned here.
            if (quoteChartCycleBar1.Visible)
            {
                CycleType currCyc = this.quoteChartCycleBar1.CurrentCycle;
                switch (currCyc)
                {
                    case CycleType.M_Min:
                        quoteChartCycleBar1.CurrentCycle = CycleType.D_Day;
                        QuoteChartManager.PostMessage(ViewHanlde, FUN_CHANGE_VIEW_CYCLE, (int)CycleType.D_Day, 0);
                        break;
                    case CycleType.D_Day:
                        quoteChartCycleBar1.CurrentCycle = CycleType.M_Tik;
                        QuoteChartManager.PostMessage(ViewHanlde, FUN_CHANGE_VIEW_CYCLE, (int)CycleType.M_Tik, 0);
                        break;
                    case CycleType.M_Tik:
                        quoteChartCycleBar1.CurrentCycle = CycleType.M_Min3;
                        QuoteChartManager.PostMessage(ViewHanlde, FUN_CHANGE_VIEW_CYCLE, (int)CycleType.M_Min3, 0);
                        break;
                    case CycleType.M_Min3:
                        quoteChartCycleBar1.CurrentCycle = CycleType.M_Min5;
                        QuoteChartManager.PostMessage(ViewHanlde, FUN_CHANGE_VIEW_CYCLE, (int)CycleType.M_Min5, 0);
                        break;
                    case CycleType.M_Min5:
                        quoteChartCycleBar1.CurrentCycle = CycleType.M_Min10;
                        QuoteChartManager.PostMessage(ViewHanlde, FUN_CHANGE_VIEW_CYCLE, (int)CycleType.M_Min10, 0);
                        break;
                    case CycleType.M_Min10:
                        quoteChartCycleBar1.CurrentCycle = CycleType.M_Min15;
                        QuoteChartManager.PostMessage(ViewHanlde, FUN_CHANGE_VIEW_CYCLE, (int)CycleType.M_Min15, 0);
                        break;
                    case CycleType.M_Min15:
                        quoteChartCycleBar1.CurrentCycle = CycleType.M_Min30;
                        QuoteChartManager.PostMessage(ViewHanlde, FUN_CHANGE_VIEW_CYCLE, (int)CycleType.M_Min30, 0);
                        break;
                    case CycleType.M_Min30:
                        quoteChartCycleBar1.CurrentCycle = CycleType.M_Min60;
                        QuoteChartManager.PostMessage(ViewHanlde, FUN_CHANGE_VIEW_CYCLE, (int)CycleType.M_Min60, 0);
                        break;
                    case CycleType.M_Min60:
                        quoteChartCycleBar1.CurrentCycle = CycleType.M_Min90;
                        QuoteChartManager.PostMessage(ViewHanlde, FUN_CHANGE_VIEW_CYCLE, (int)CycleType.M_Min90, 0);
                        break;
                    case CycleType.M_Min90:
                        quoteChartCycleBar1.CurrentCycle = CycleType.M_Min120;
                        QuoteChartManager.PostMessage(ViewHanlde, FUN_CHANGE_VIEW_CYCLE, (int)CycleType.M_Min120, 0);
                        break;
                    case CycleType.M_Min120:
                        quoteChartCycleBar1.CurrentCycle = CycleType.M_Min180;
                        QuoteChartManager.PostMessage(ViewHanlde, FUN_CHANGE_VIEW_CYCLE, (int)CycleType.M_Min180, 0);
                        break;
                    case CycleType.M_Min180:
                        quoteChartCycleBar1.CurrentCycle = CycleType.M_Min240;
                        QuoteChartManager.PostMessage(ViewHanlde, FUN_CHANGE_VIEW_CYCLE, (int)CycleType.M_Min240, 0);
                        break;
                    case CycleType.M_Min240:
                        quoteChartCycleBar1.CurrentCycle = CycleType.M_1120;
                        QuoteChartManager.PostMessage(ViewHanlde, FUN_CHANGE_VIEW_CYCLE, (int)CycleType.M_1120, 0);
                        break;
                    case CycleType.M_1120:
                        quoteChartCycleBar1.CurrentCycle = CycleType.M_1140;
                        QuoteChartManager.PostMessage(ViewHanlde, FUN_CHANGE_VIEW_CYCLE, (int)CycleType.M_1140, 0);
                        break;
                    case CycleType.M_1140:
                        quoteChartCycleBar1.CurrentCycle = CycleType.M_1150;
                        QuoteChartManager.PostMessage(ViewHanlde, FUN_CHANGE_VIEW_CYCLE, (int)CycleType.M_1150, 0);
                        break;
                    case CycleType.M_1150:
                        quoteChartCycleBar1.CurrentCycle = CycleType.M_1160;
                        QuoteChartManager.PostMessage(ViewHanlde, FUN_CHANGE_VIEW_CYCLE, (int)CycleType.M_1160, 0);
                        break;
                    case CycleType.M_1160:
                        quoteChartCycleBar1.CurrentCycle = CycleType.M_1170;
                        QuoteChartManager.PostMessage(ViewHanlde, FUN_CHANGE_VIEW_CYCLE, (int)CycleType.M_1170, 0);
                        break;
                    case CycleType.M_1170:
                        quoteChartCycleBar1.CurrentCycle = CycleType.M_Min;
                        QuoteChartManager.PostMessage(ViewHanlde, FUN_CHANGE_VIEW_CYCLE, (int)CycleType.M_Min, 0);
                        break;
                }
            }
        }
        public void OpenChooseIndexFrom()
        {
            // Passes the list view height minus 20 as the position; for example, a height of 324
            // sends 304.
            QuoteChartManager.PostMessage(ViewHanlde, 1139, (int)MenuItemMessage.IDM_CONFIGURE_INDEX, this.m_listView1.Height - 20);
        }

        public void ShowFormula()
        {
            QuoteChartManager.ShowFormula(ViewHanlde);
        }

        public CycleType GetBarCurrCyc()
        {
            return this.quoteChartCycleBar1.CurrentCycle;
        }

        public void ChartDataExport()
        {
            QuoteChartManager.ExportDataToExcel(this);
        }

        public void ChartRehabilitaChange(Rehanotation ration)
        {

            // Acts only in the M_1120 cycle. NO, BEFORE, AFTER and None are sent as 0, 1, 2 and 4.
            // In any other cycle the call is ignored and m_currRehanotation is unchanged.
            if (this.CycleType == CycleType.M_1120)
            {
                switch (ration)
                {
                    case Rehanotation.NO:
                        this.m_currRehanotation = Rehanotation.NO;
                        QuoteChartManager.PostMessage(ViewHanlde, FUN_CHANGE_VIEW_FQ, 0, 0);
                        break;
                    case Rehanotation.BEFORE:
                        this.m_currRehanotation = Rehanotation.BEFORE;
                        QuoteChartManager.PostMessage(ViewHanlde, FUN_CHANGE_VIEW_FQ, 1, 0);

                        break;
                    case Rehanotation.AFTER:
                        this.m_currRehanotation = Rehanotation.AFTER;
                        QuoteChartManager.PostMessage(ViewHanlde, FUN_CHANGE_VIEW_FQ, 2, 0);

                        break;
                    case Rehanotation.None:
                        this.m_currRehanotation = Rehanotation.None;
                        QuoteChartManager.PostMessage(ViewHanlde, FUN_CHANGE_VIEW_FQ, 4, 0);
                        break;
                }
            }
        }

        public void ChangeChartIndex(IndexType indextype, int y)
        {
            QuoteChartManager.PostMessage(ViewHanlde, FUN_CHANGE_STYLE_CYCLE, (int)indextype, y);
        }

        public void ChangeMainType(MenuItemMessage message)
        {
            QuoteChartManager.PostMessage(ViewHanlde, 1139, (int)message, 0);
        }
        public void ChangeMainType(int message)
        {
            QuoteChartManager.PostMessage(ViewHanlde, 1139, message, 0);
        }


        public void HideCycTool()
        {
            // Hides the bar without changing m_IsHidCycTool.
            this.quoteChartCycleBar1.Visible = false;
        }




        bool m_IsHidCycTool = true;
        public bool IsHidCycTool
        {
            get
            {
                return this.m_IsHidCycTool;
            }
            set
            {
                this.m_IsHidCycTool = value;
                // The bar's visibility equals the value given, so true shows the bar.
                this.quoteChartCycleBar1.Visible = this.m_IsHidCycTool;
            }
        }

        public void AddGoodsToView(QuoteGoods goods)
        {
            if (goods == null)
            {
                return;
            }

            WareAttributeClass ware = ConverWare(goods);
            if (ware != null)
            {
                // The ware is appended with PreClose 0, and the real previous close follows in a
                // separate message keyed "exchange_goods". For example, exchange "18" and goods
                // "ABC" give "18_ABC".
                ware.PreClose = 0;
                QuoteChartManager.AppendWareToView(ware);
                QuoteChartManager.PostMessage(ViewHanlde, FUN_SET_ADD_WARE, ware.HqExchange, ware.Ware);
                QuoteChartManager.PostMessage(ViewHanlde, FUN_SET_APPEND_WARE_PRECLOSEE, goods.ExchangeCode + "_" + goods.GoodsCode, goods.Preclose.ToString());
            }
        }
        public void CancelAddToView(QuoteGoods goods)
        {
            if (goods == null)
            {
                return;
            }
            // Removes an appended goods by exchange code and goods code. A null goods is ignored.
            QuoteChartManager.PostMessage(ViewHanlde, FUN_SET_DEL_APPEND_WARE, goods.ExchangeCode, goods.GoodsCode);
        }

        public string GetAddWars()
        {
            return QuoteChartManager.GetAppendWares(ViewHanlde);
        }

        public void SetConfiColor(int message)
        {
            QuoteChartManager.PostMessage(ViewHanlde, 1139, message, 0);
        }

        public int GetDrawDisplaySign()
        {
            return QuoteChartManager.GetDrawDisplaySign(this);

        }

        public void DeleteInvestLog(int ViewHanlde)
        {
            // The parameter has the same name as the property, so the message goes to the handle
            // passed in by the caller.
            QuoteChartManager.PostMessage(ViewHanlde, 1160, "", "");
          

        }

        public void ClearInvestLogByViewHandler()
        {
            QuoteChartManager.PostMessage(ViewHanlde, 1162, "0", "0");
          
        }

        public void CloseStatFrom()
        {
            // A handle of 0 means the list view handle was never created, so nothing is posted.
            if (ViewHanlde != 0)
            {
                QuoteChartManager.PostMessage(ViewHanlde, 1164, "0", "0");
             
            }
        }
        public void SetHistoryTimer(int time)
        {
            if (ViewHanlde != 0)
            {
                QuoteChartManager.PostMessage(ViewHanlde, 1165, time.ToString(), "");
            }
        }

        public void AddSubordinationIndex(int ViewHanlde, string index)
        {
            // Posts to the handle that is passed in, with "1" as the second parameter.
            QuoteChartManager.PostMessage(ViewHanlde, FUN_SET_ADD_INDEX, index, "1");
        }



        public void UpdateDrawState()
        {
            // Sends the DrawState value most recently set through SetChartDisplayState or
            // DrawState.
            QuoteChartManager.HideDrawChart(ViewHanlde, DrawState);

        }
        /// <summary>
        /// 设置图形的绘制状态
        /// </summary>
        /// <param name="flage">0 停用。1 绘制</param>
        public void SetChartDisplayState(bool flage)
        {
            this.DrawState = flage;
            QuoteChartManager.DrawChartOnOff(ViewHanlde, flage);//图形停崖用(不画知道打开)

        }

        public event EventHandler<InvestLogArgs> ChartLogClicked;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Event removal and handle cleanup run on both dispose paths. Only the components
            // container depends on disposing being true.
            UnregisterEvent();
            if (QuoteChartManager.CreatedChartHandle.Contains(this.ViewHanlde))
            {
                QuoteChartManager.CreatedChartHandle.Remove(ViewHanlde);
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
