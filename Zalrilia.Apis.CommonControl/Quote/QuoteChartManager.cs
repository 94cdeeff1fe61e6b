using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using FINANCEPRICELib;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// 图表管理: the bridge between the QuoteChart views and the chart engine. It keeps, per view
    /// handle, the state the charts read back (goods, indexes, overlay goods, drawing lines
    /// hidden) and passes the views and commands on to the engine.
    /// </summary>
    public static class QuoteChartManager
    {
        private const int WM_USER = 0x400;
        private const int FUN_SET_DEL_INDEX = WM_USER + 108;
        private const int FUN_SET_ADD_INDEX = WM_USER + 109;
        private const int FUN_SET_DEL_APPEND_WARE = WM_USER + 118;

        private static readonly object syncRoot = new object();
        private static FinancePriceEngine engine;
        private static readonly Dictionary<int, ChartViewState> views = new Dictionary<int, ChartViewState>();
        private static readonly Collection<int> createdChartHandle = new Collection<int>();

        public static event EventHandler<WareInfoArgs> DrawLineClicked;
        public static event EventHandler<WareInfoArgs> ViewZoomIn;
        public static event EventHandler<WareInfoArgs> ViewZoomOut;
        public static event EventHandler<WareInfoArgs> ChartMoveLeve;
        public static event EventHandler<MenuPopupEventArgs> MenuPopup;

        /// <summary>
        /// The handles of the chart views that exist.
        /// </summary>
        public static Collection<int> CreatedChartHandle
        {
            get { return createdChartHandle; }
        }

        /// <summary>
        /// Starts the engine once; later calls do nothing.
        /// </summary>
        public static void Init()
        {
            lock (syncRoot)
            {
                if (engine == null)
                {
                    engine = new FinancePriceEngine();
                }
            }
        }

        /// <summary>
        /// Starts the engine; the engine here keeps no formulas or settings in the user's folder.
        /// </summary>
        public static void Init(string configDirectory)
        {
            Init();
        }

        public static void AddWare(WareAttributeClass ware)
        {
            Init();
            engine.SetWare(ware);
        }

        public static void UpdateWareAttribute(WareAttributeClass ware)
        {
            AddWare(ware);
            lock (syncRoot)
            {
                foreach (ChartViewState state in views.Values)
                {
                    if (state.Ware != null && state.Ware.HqExchange == ware.HqExchange && state.Ware.Ware == ware.Ware)
                    {
                        state.Ware = ware;
                    }
                }
            }
        }

        /// <summary>
        /// An overlay goods; FUN_SET_ADD_WARE then puts it on a view.
        /// </summary>
        public static void AppendWareToView(WareAttributeClass ware)
        {
            AddWare(ware);
        }

        /// <summary>
        /// A new view shows the chart's goods with the main MA index and, for goods with volume,
        /// the VOL sub index.
        /// </summary>
        public static void CreateChartView(QuoteChart chart)
        {
            ChartViewState state = new ChartViewState();
            state.Indexes.Add(new KeyValuePair<string, int>("MA", 1));
            if (chart.Ware.IsHasVolume != 0)
            {
                state.Indexes.Add(new KeyValuePair<string, int>("VOL", 2));
            }
            lock (syncRoot)
            {
                views[chart.ViewHanlde] = state;
            }
            ShowView(chart, state);
        }

        public static void UpdateChartView(QuoteChart chart)
        {
            ShowView(chart, GetState(chart.ViewHanlde));
        }

        private static void ShowView(QuoteChart chart, ChartViewState state)
        {
            Init();
            state.Ware = chart.Ware;
            engine.ShowWare(chart.ViewHanlde, chart.Ware);
        }

        private static ChartViewState GetState(int hwnd)
        {
            lock (syncRoot)
            {
                ChartViewState state;
                if (!views.TryGetValue(hwnd, out state))
                {
                    state = new ChartViewState();
                    views.Add(hwnd, state);
                }
                return state;
            }
        }

        /// <summary>
        /// The view's indexes as "NAME,area,order;" entries, area 1 main and 2 sub.
        /// </summary>
        public static string GetViewIndexInfo(QuoteChart chart)
        {
            ChartViewState state = GetState(chart.ViewHanlde);
            StringBuilder info = new StringBuilder();
            lock (syncRoot)
            {
                for (int i = 0; i < state.Indexes.Count; i++)
                {
                    info.Append(state.Indexes[i].Key).Append(',').Append(state.Indexes[i].Value).Append(',').Append(i).Append(';');
                }
            }
            return info.ToString();
        }

        /// <summary>
        /// Adds a sub index to a view, once.
        /// </summary>
        public static void AddIndex(int hwnd, string index)
        {
            PostMessage(hwnd, FUN_SET_ADD_INDEX, index, "1");
        }

        public static void DeleteIndex(int hwnd, string index)
        {
            PostMessage(hwnd, FUN_SET_DEL_INDEX, index, "2");
        }

        /// <summary>
        /// No view shows a cross line: the chart engine here draws nothing.
        /// </summary>
        public static bool IsShowCrossLine(int hwnd)
        {
            return false;
        }

        /// <summary>
        /// 复权信息: an ex-rights entry of a goods; the engine here draws no price adjustment.
        /// </summary>
        public static void AddFQInfo(string date, double bonusPShare, double allotPShare, double subdiPShare, double consoPShare, double cashPShare1, double scashPShare1, double allotPrice, double trunPShare, string exchange, string code)
        {
        }

        /// <summary>
        /// 信息地雷: a news mark of a goods; the engine here draws no marks.
        /// </summary>
        public static void AddMineInfo(string exchange, string code, string id, string title, int type, string time)
        {
        }

        public static void ChartRefresh()
        {
            Init();
            engine.RefreshAll();
        }

        public static void ExportDataToExcel(QuoteChart chart)
        {
            PostMessage(chart.ViewHanlde, 1139, "ExportData", string.Empty);
        }

        /// <summary>
        /// The overlay goods of a view as "exchange,code;" entries.
        /// </summary>
        public static string GetAppendWares(int hwnd)
        {
            ChartViewState state = GetState(hwnd);
            StringBuilder wares = new StringBuilder();
            lock (syncRoot)
            {
                foreach (WareAttributeClass ware in state.AppendWares)
                {
                    wares.Append(ware.HqExchange).Append(',').Append(ware.Ware).Append(';');
                }
            }
            return wares.ToString();
        }

        /// <summary>
        /// 1 while the view draws its lines, 0 while they are hidden.
        /// </summary>
        public static int GetDrawDisplaySign(QuoteChart chart)
        {
            return GetState(chart.ViewHanlde).DrawHidden ? 0 : 1;
        }

        public static void HideDrawChart(int hwnd, bool hide)
        {
            GetState(hwnd).DrawHidden = hide;
            PostMessage(hwnd, 1139, "HideDraw", hide ? "1" : "0");
        }

        public static void DrawChartOnOff(int hwnd, bool on)
        {
            PostMessage(hwnd, 1139, "DrawOnOff", on ? "1" : "0");
        }

        /// <summary>
        /// 坐标轴显示: what the left and right axes of every view show.
        /// </summary>
        public static void SetAxisShow(AxisShow left, AxisShow right)
        {
            List<int> handles;
            lock (syncRoot)
            {
                handles = new List<int>(views.Keys);
            }
            foreach (int hwnd in handles)
            {
                PostMessage(hwnd, 1139, "AxisShow", (int)left + "," + (int)right);
            }
        }

        public static void ShowFormula(int hwnd)
        {
            PostMessage(hwnd, 1139, (int)MenuItemMessage.IDM_CONFIGURE_INDEX, 0);
        }

        public static void PostMessage(int hwnd, int msg, int wParam, int lParam)
        {
            PostMessage(hwnd, msg, wParam.ToString(), lParam.ToString());
        }

        /// <summary>
        /// Keeps what a command changes in the view's state, then passes it to the engine.
        /// </summary>
        public static void PostMessage(int hwnd, int msg, string wParam, string lParam)
        {
            ChartViewState state = GetState(hwnd);
            lock (syncRoot)
            {
                switch (msg)
                {
                    case FUN_SET_ADD_INDEX:
                        if (!state.Indexes.Exists(delegate(KeyValuePair<string, int> item) { return item.Key == wParam; }))
                        {
                            state.Indexes.Add(new KeyValuePair<string, int>(wParam, 2));
                        }
                        break;
                    case FUN_SET_DEL_INDEX:
                        state.Indexes.RemoveAll(delegate(KeyValuePair<string, int> item) { return item.Key == wParam && item.Value == 2; });
                        break;
                    case WM_USER + 116:
                        WareAttributeClass ware = engine == null ? null : engine.GetWare(wParam, lParam);
                        if (ware != null && !state.AppendWares.Contains(ware))
                        {
                            state.AppendWares.Add(ware);
                        }
                        break;
                    case FUN_SET_DEL_APPEND_WARE:
                        state.AppendWares.RemoveAll(delegate(WareAttributeClass item) { return item.HqExchange == wParam && item.Ware == lParam; });
                        break;
                    case WM_USER + 139:
                        views.Remove(hwnd);
                        if (engine != null)
                        {
                            engine.CloseView(hwnd);
                        }
                        break;
                    default:
                        break;
                }
            }
            Init();
            engine.Command(hwnd, msg, wParam, lParam);
        }
    }
}
