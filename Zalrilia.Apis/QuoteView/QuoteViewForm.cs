/*
 * Shows one goods as a K-line chart beside a price panel and lets the user step through the rows
 * it was opened from. Opening a goods sets it on the chart and the panel, subscribes it under this
 * form with QuoteGoodsManager, requests its day history and reapplies the overlay goods. Quote and
 * history events come from static managers, subscribed in the constructor, and only those for
 * MainGoods reach the price panel. Menu clicks and chart and panel events are re-raised as this
 * form's own events. On close the static handlers and the subscription are dropped and the chart
 * is disposed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Management;
using Zalrilia.Apis.TradeDetail;

namespace Zalrilia.Apis.QuoteView
{
    /// <summary>
    /// 报价图：左边K线图表，右边报价面板（宽度为 QuoteView.PricePanelWidth）
    /// </summary>
    public partial class QuoteViewForm : Form, IQuoteViewOperate
    {
        /// <summary>
        /// Rows with Exchange and SecCode columns, given by the opener and used only by MoveGoods;
        /// m_GoodsIndex is the row shown now, or -1 when none was given.
        /// </summary>
        private DataRow[] m_GoodsList;
        private int m_GoodsIndex = -1;

        public QuoteViewForm()
        {
            InitializeComponent();
            // Restores the width that splitter1_SplitterMoved saved.
            this.pricePanel1.Width = ApplicationOptions.Default.QuoteView.PricePanelWidth;
            // The handlers stay attached until FormClosed or Dispose calls UnregistEvent.
            RegistEvent();
        }

        #region 品种
        /// <summary>
        /// 显示品种，周期由图表按品种的默认周期决定
        /// </summary>
        public void OpenGoods(QuoteGoods goods, DataRow[] goodsList, int goodsIndex)
        {
            m_GoodsList = goodsList;
            m_GoodsIndex = goodsIndex;
            ShowGoods(goods);
        }

        /// <summary>
        /// 以指定周期显示品种
        /// </summary>
        public void OpenGoods(QuoteGoods goods, CycleType cycle, DataRow[] goodsList, int goodsIndex)
        {
            // The goods' default cycle must not replace the one asked for when the chart builds
            // its view later, on Load.
            this.quoteChart1.IsDefaultCycle = false;
            OpenGoods(goods, goodsList, goodsIndex);
            // The cycle is changed after the goods is set, so it applies to the newly opened
            // goods.
            this.quoteChart1.ChangeChartAnalyseCycle(cycle);
        }

        private void ShowGoods(QuoteGoods goods)
        {
            this.quoteChart1.Goods = goods;
            this.pricePanel1.Goods = goods;
            this.Text = goods.Name + " " + goods.GoodsCode;
            // The view's goods is subscribed under this form and becomes the main goods, so the
            // price panel gets its ticks and the main form's goods commands follow the view.
            GoodsKeyedCollection viewGoods = new GoodsKeyedCollection();
            viewGoods.Add(goods);
            QuoteGoodsManager.AddGoods(this, viewGoods, goods);
            TradeDetailForm.RequestDayHistory(goods);
            // A form reused for another goods already has a handle, so the overlay is redone here
            // for the new chart goods; a new form gets it from OnLoad instead, so it is applied
            // only once.
            if (this.IsHandleCreated)
            {
                AddGoodsToViewManager.AddGoodsToView(this.quoteChart1);
            }
        }

        /// <summary>
        /// The chart's view exists once the form is loaded: the goods added to views go on it then.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            AddGoodsToViewManager.AddGoodsToView(this.quoteChart1);
        }

        /// <summary>
        /// The tick and history handlers and OpenTradeDetail all read the shown goods from the
        /// chart through this property.
        /// </summary>
        public QuoteGoods MainGoods
        {
            get { return this.quoteChart1.Goods; }
        }

        public void OpenPrevGoods()
        {
            MoveGoods(-1);
        }

        public void OpenNextGoods()
        {
            MoveGoods(1);
        }

        /// <summary>
        /// 在打开时的商品列表中前后移动，首尾相接；没有列表时不动
        /// </summary>
        private void MoveGoods(int step)
        {
            if (m_GoodsList == null || m_GoodsList.Length == 0)
            {
                return;
            }
            int index = m_GoodsIndex;
            for (int i = 0; i < m_GoodsList.Length; i++)
            {
                // Adding the length keeps the sum non-negative when stepping back: with 5 rows,
                // index 0 and step -1 give (0-1+5)%5=4, and index 4 with step 1 gives 0. The loop
                // tries at most one full round and skips rows that FindGoods does not resolve; if
                // none resolves, the index and the view stay as they were.
                index = (index + step + m_GoodsList.Length) % m_GoodsList.Length;
                DataRow row = m_GoodsList[index];
                QuoteGoods goods = QuoteCategoryManager.FindGoods(row["Exchange"].ToString(), row["SecCode"].ToString());
                if (goods != null)
                {
                    m_GoodsIndex = index;
                    ShowGoods(goods);
                    return;
                }
            }
        }
        #endregion

        #region 周期与图表
        public CycleType CurrCycleType
        {
            get { return this.quoteChart1.CycleType; }
        }

        public void ChangeCycView(MenuItemMessage message)
        {
            this.quoteChart1.ChangeCyceIndex(message);
        }

        public void MoveChart()
        {
            this.quoteChart1.MoveChart();
        }

        public void ExportDataToExcel()
        {
            this.quoteChart1.ExportQuoteDataToExcel();
        }

        public Rehanotation CurrRehanotation
        {
            get { return this.quoteChart1.CurrRehanotation; }
        }

        public void ViewRehabilitation(Rehanotation ration)
        {
            this.quoteChart1.ChartRehabilitaChange(ration);
        }

        public void DrawLine(int lineType)
        {
            this.quoteChart1.DrawLine(lineType, this.quoteChart1.ViewHanlde);
        }

        public bool IsDisplayDraw
        {
            get { return this.quoteChart1.DrawState; }
        }

        public void SetChartDisplayState(bool flage)
        {
            this.quoteChart1.SetChartDisplayState(flage);
        }

        public void RepeatLoadInvestLog()
        {
            this.quoteChart1.ClearInvestLogByViewHandler();
            this.quoteChart1.ChartRefresh();
        }

        public void AddgoodsChange()
        {
            // Called when the overlay list changes: AddGoodsToView removes what the chart overlays
            // now and adds the current list.
            AddGoodsToViewManager.AddGoodsToView(this.quoteChart1);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // ProcessCmdKey runs before the focused control sees the key, and returning true stops
            // F8 from going any further.
            if (keyData == Keys.F8)
            {
                this.quoteChart1.ChartF8();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region 事件
        public event EventHandler OnChangeMenuStatus;

        public event EventHandler<TradeDetailEventArgs> TradeDetailOpen;

        public event EventHandler OpenRelevanceExpress;

        public event EventHandler OpenDrawTool;

        public event EventHandler OpenGoodsF10;

        public event EventHandler CycChange;

        private void RaiseEvent(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void OpenTradeDetail(TradeDetailType type)
        {
            // Nothing is raised when there is no listener or the chart has no goods.
            if (TradeDetailOpen != null && MainGoods != null)
            {
                TradeDetailOpen(this, new TradeDetailEventArgs(MainGoods, type));
            }
        }

        private void quoteChart1_ChangeMenuItem(object sender, EventArgs e)
        {
            RaiseEvent(OnChangeMenuStatus);
        }

        private void quoteChart1_CycleTypeChange(object sender, EventArgs e)
        {
            RaiseEvent(CycChange);
        }

        private void quoteChart1_MouseClick(object sender, MouseEventArgs e)
        {
            // The chart raises a right click for its K-line menu so that the view shows its own.
            if (e.Button == MouseButtons.Right)
            {
                // Cursor.Position is in screen coordinates, which is what ContextMenuStrip.Show
                // takes, so the menu opens at the pointer.
                this.chartMenu.Show(Cursor.Position);
            }
        }

        private void pricePanel1_TradeDetailOpen(object sender, TradeDetailEventArgs e)
        {
            // Forwards the panel's arguments unchanged, with this form as the sender.
            if (TradeDetailOpen != null)
            {
                TradeDetailOpen(this, e);
            }
        }

        private void miDrawTool_Click(object sender, EventArgs e)
        {
            RaiseEvent(OpenDrawTool);
        }

        private void miTradeDetail_Click(object sender, EventArgs e)
        {
            OpenTradeDetail(TradeDetailType.OnlyTradeDetail);
        }

        private void miPriceDetail_Click(object sender, EventArgs e)
        {
            OpenTradeDetail(TradeDetailType.OnlyPriceDetail);
        }

        private void miRelevance_Click(object sender, EventArgs e)
        {
            RaiseEvent(OpenRelevanceExpress);
        }

        private void miF10_Click(object sender, EventArgs e)
        {
            RaiseEvent(OpenGoodsF10);
        }

        private void splitter1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Saves the panel width so the next QuoteViewForm opens with it.
            ApplicationOptions.Default.QuoteView.PricePanelWidth = this.pricePanel1.Width;
        }

        private void RegistEvent()
        {
            QuoteGoodsManager.LastTikUpdate += new EventHandler<UpdateLastTikEventArgs>(QuoteGoodsManager_LastTikUpdate);
            QuoteGoodsManager.TikQuoteUpdate += new EventHandler<UpdateTikQuoteEventArgs>(QuoteGoodsManager_TikQuoteUpdate);
            LinkerManager.HisQuoteResponse += new EventHandler<ResponseEventArgs>(LinkerManager_HisQuoteResponse);
        }

        /// <summary>
        /// Runs from FormClosed and again from Dispose; removing a handler that is no longer
        /// attached does nothing, so the second call has no effect.
        /// </summary>
        private void UnregistEvent()
        {
            QuoteGoodsManager.LastTikUpdate -= new EventHandler<UpdateLastTikEventArgs>(QuoteGoodsManager_LastTikUpdate);
            QuoteGoodsManager.TikQuoteUpdate -= new EventHandler<UpdateTikQuoteEventArgs>(QuoteGoodsManager_TikQuoteUpdate);
            LinkerManager.HisQuoteResponse -= new EventHandler<ResponseEventArgs>(LinkerManager_HisQuoteResponse);
        }

        private void QuoteGoodsManager_LastTikUpdate(object sender, UpdateLastTikEventArgs e)
        {
            // One update can carry ticks for many goods; each tick is checked, and only MainGoods
            // ticks reach the panel.
            foreach (LastTikQuote tick in e.QuoteTiks)
            {
                if (tick.Goods.Equals(MainGoods))
                {
                    this.pricePanel1.UpdateLastTik(tick);
                }
            }
        }

        private void QuoteGoodsManager_TikQuoteUpdate(object sender, UpdateTikQuoteEventArgs e)
        {
            if (e.Goods.Equals(MainGoods))
            {
                this.pricePanel1.UpdateTik(e);
            }
        }

        /// <summary>
        /// The day's detail and price volume of the view's goods fill the price panel's 明细 and 分价 pages.
        /// </summary>
        private void LinkerManager_HisQuoteResponse(object sender, ResponseEventArgs e)
        {
            // MainGoods is handed to ReadHistory together with two callbacks; each callback uses
            // only its first argument.
            TradeDetailForm.ReadHistory(this, e, MainGoods, delegate(GoodsChangeDetailEventArgs lines, List<GoodsChangeDetail> details)
            {
                this.pricePanel1.SetGoodsChange(lines);
            }, delegate(PriceVolumeRateEventArgs lines, PriceVolumeRate priceVolume)
            {
                this.pricePanel1.SetPriceVolume(lines);
            });
        }

        private void QuoteViewForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            UnregistEvent();
            // Drops the subscription that ShowGoods registered under this form.
            QuoteGoodsManager.Remove(this);
            this.quoteChart1.ChartDispose();
        }
        #endregion
    }
}
