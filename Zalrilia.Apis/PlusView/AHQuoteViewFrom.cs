/*
 * Shows minute charts of an A share and its H (or B) share, one above the other, with a label
 * giving both last prices and the premium. A pair comes in through OpenGoods, with its list and
 * position, or through OpenFirstGoods, which takes the first usable row of the pair table and
 * waits for GoodsTableChanged if the table is not there yet. ShowGoods then loads both charts,
 * subscribes the pair's goods under this form as key, and redraws the label. Tick and snapshot
 * events refresh the label, and closing undoes every subscription.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Management;

namespace Zalrilia.Apis.PlusView
{
    /// <summary>
    /// AH(AB)分时: 一对股票的分时图上下排列, 顶部为两者价格与溢价率. PageUp/PageDown 换列表中的
    /// 上一对/下一对; 图中右键打开成交明细或分价表.
    /// </summary>
    public class AHQuoteViewFrom : Form, IAHViewOperate
    {
        /// <summary>
        /// Chooses the pair table, the window caption and the "B股"/"H股" label text.
        /// </summary>
        private readonly bool m_IsAB;
        private Label lblPremium;
        private TableLayoutPanel tableCharts;
        private QuoteChart chartA;
        private QuoteChart chartH;
        private ContextMenuStrip chartMenu;
        /// <summary>
        /// Set by chart_Enter. It is null until a chart gets focus, and then MainGoods answers with
        /// the A share.
        /// </summary>
        private QuoteChart m_FocusChart;
        private AHGoods m_Goods;
        private DataRow[] m_GoodsList;
        /// <summary>
        /// -1 means "before the first row", so a step of +1 lands on row 0.
        /// </summary>
        private int m_GoodsIndex = -1;

        public event EventHandler<TradeDetailEventArgs> TradeDetailOpen;

        /// <param name="isAB">AB股(否则为AH股)</param>
        public AHQuoteViewFrom(bool isAB)
        {
            m_IsAB = isAB;
            this.lblPremium = new Label();
            this.tableCharts = new TableLayoutPanel();
            this.chartA = new QuoteChart();
            this.chartH = new QuoteChart();
            this.chartMenu = new ContextMenuStrip();
            this.SuspendLayout();
            this.lblPremium.Dock = DockStyle.Top;
            this.lblPremium.Height = 22;
            this.lblPremium.TextAlign = ContentAlignment.MiddleLeft;
            this.chartMenu.Items.Add("成交明细", null, new EventHandler(this.miTradeDetail_Click));
            this.chartMenu.Items.Add("分价表", null, new EventHandler(this.miPriceDetail_Click));
            this.tableCharts.Dock = DockStyle.Fill;
            this.tableCharts.ColumnCount = 1;
            this.tableCharts.RowCount = 2;
            this.tableCharts.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableCharts.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableCharts.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            // Both charts share one context menu. Its items act on MainGoods, which follows the
            // chart last entered.
            foreach (QuoteChart chart in new QuoteChart[] { this.chartA, this.chartH })
            {
                chart.Dock = DockStyle.Fill;
                chart.Margin = new Padding(1);
                chart.IsDefaultCycle = false;
                chart.AllowDrawLine = false;
                chart.HideCycTool();
                chart.ContextMenuStrip = this.chartMenu;
                chart.Enter += new EventHandler(this.chart_Enter);
                this.tableCharts.Controls.Add(chart);
            }
            this.BackColor = Color.Black;
            this.ForeColor = Color.WhiteSmoke;
            this.ClientSize = new Size(784, 562);
            this.Controls.Add(this.tableCharts);
            // The label is added after the Fill table, so it is docked first and keeps its top
            // strip. If the order were reversed, the table would take the whole client area and
            // the label would overlap it.
            this.Controls.Add(this.lblPremium);
            this.KeyPreview = true;
            this.ShowIcon = false;
            this.Name = "AHQuoteViewFrom";
            this.Text = this.Caption;
            this.ResumeLayout(false);

            // These static events keep a reference to this form until OnFormClosed removes the
            // handlers.
            QuoteGoodsManager.TikQuoteUpdate += new EventHandler<UpdateTikQuoteEventArgs>(this.QuoteGoodsManager_TikQuoteUpdate);
            QuoteGoodsManager.LastTikUpdate += new EventHandler<UpdateLastTikEventArgs>(this.QuoteGoodsManager_LastTikUpdate);
        }

        private string Caption
        {
            get { return m_IsAB ? "AB分时" : "AH分时"; }
        }

        /// <summary>
        /// 显示中的股票对, 没有时为 null
        /// </summary>
        public AHGoods Goods
        {
            get { return m_Goods; }
        }

        /// <summary>
        /// 焦点图的品种, 没有焦点时为A股
        /// </summary>
        public QuoteGoods MainGoods
        {
            get
            {
                if (m_Goods == null)
                {
                    return null;
                }
                // Any focus other than the H chart, including none, gives the A share.
                return m_FocusChart == this.chartH ? m_Goods.HGoods : m_Goods.AGoods;
            }
        }

        /// <summary>
        /// 显示列表中的一对
        /// </summary>
        public void OpenGoods(AHGoods goods, DataRow[] goodsList, int goodsIndex)
        {
            // Cancels a pending wait from OpenFirstGoods, so a table arriving later does not
            // replace the pair just shown.
            PlusManager.GoodsTableChanged -= new EventHandler(this.PlusManager_GoodsTableChanged);
            m_GoodsList = goodsList;
            m_GoodsIndex = goodsIndex;
            this.ShowGoods(goods);
        }

        /// <summary>
        /// 显示列表的第一对; 列表未到达时等它到达
        /// </summary>
        public void OpenFirstGoods()
        {
            DataTable table = m_IsAB ? PlusManager.ABGoodsTable : PlusManager.AHGoodsTable;
            if (table == null)
            {
                // Removing the handler before adding it leaves a single handler however often this
                // runs.
                PlusManager.GoodsTableChanged -= new EventHandler(this.PlusManager_GoodsTableChanged);
                // The handler stays attached after the table arrives, so each later table change
                // shows the first pair again until OpenGoods detaches it.
                PlusManager.GoodsTableChanged += new EventHandler(this.PlusManager_GoodsTableChanged);
                return;
            }
            // Select with no filter returns every row, taken as a fixed array.
            DataRow[] rows = table.Select();
            m_GoodsList = rows;
            // From index -1, MoveGoods(1) tries row 0 first and moves past rows that give no pair.
            m_GoodsIndex = -1;
            this.MoveGoods(1);
        }

        private void ShowGoods(AHGoods goods)
        {
            // A null pair leaves the current display unchanged.
            if (goods == null)
            {
                return;
            }
            m_Goods = goods;
            ShowChart(this.chartA, goods.AGoods);
            ShowChart(this.chartH, goods.HGoods);
            this.Text = this.Caption + "[" + goods.AGoods.Name + "]";
            GoodsKeyedCollection visible = new GoodsKeyedCollection();
            visible.Add(goods.AGoods);
            // The H share is added only if its Id differs, since the collection is checked by Id.
            if (!visible.Contains(goods.HGoods.Id))
            {
                visible.Add(goods.HGoods);
            }
            // Using this form as the key replaces its previous pair's subscription. The A share
            // becomes the manager's main goods.
            QuoteGoodsManager.AddGoods(this, visible, goods.AGoods);
            this.ShowPremium();
        }

        private static void ShowChart(QuoteChart chart, QuoteGoods goods)
        {
            // The cycle is set before the goods, because setting the goods builds the view with the
            // chart's current cycle.
            chart.CycleType = CycleType.M_Min;
            chart.Goods = goods;
            chart.ChangeChartAnalyseCycle(CycleType.M_Min);
        }

        private void ShowPremium()
        {
            if (m_Goods == null)
            {
                this.lblPremium.Text = string.Empty;
                return;
            }
            // For example, A at 10, H at 5 and a rate of 0.9 give 4.5 in RMB and a premium of
            // (10/4.5-1)*100, shown as "122.22%". A missing price or rate shows "--".
            decimal? premium = m_Goods.Premium;
            this.lblPremium.Text = m_Goods.AGoods.Name + "  A股 " + m_Goods.AGoods.Last
                + "  " + (m_IsAB ? "B股 " : "H股 ") + m_Goods.HGoods.Last
                + "  溢价率 " + (premium.HasValue ? premium.Value.ToString("0.00") + "%" : "--");
        }

        /// <summary>
        /// 列表中的上一对/下一对, 首尾相接; 跳过商品表中没有的
        /// </summary>
        private void MoveGoods(int step)
        {
            if (m_GoodsList == null || m_GoodsList.Length == 0)
            {
                return;
            }
            int index = m_GoodsIndex;
            // At most one full round of the list is tried. If no row gives a pair, the current
            // pair stays.
            for (int i = 0; i < m_GoodsList.Length; i++)
            {
                // C# % keeps the sign of the left operand, so Length is added first. With 5 rows,
                // index 0 and step -1 give (0-1+5)%5 = 4, which wraps to the last row.
                index = (index + step + m_GoodsList.Length) % m_GoodsList.Length;
                AHGoods goods = PlusManager.GetGoods(m_GoodsList[index]);
                if (goods != null)
                {
                    m_GoodsIndex = index;
                    this.ShowGoods(goods);
                    return;
                }
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // keyData includes modifier keys, so Shift+PageUp does not match. Returning true keeps
            // the key from reaching the charts.
            if (keyData == Keys.PageUp || keyData == Keys.PageDown)
            {
                this.MoveGoods(keyData == Keys.PageUp ? -1 : 1);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void PlusManager_GoodsTableChanged(object sender, EventArgs e)
        {
            // Once the handle exists, the reload is queued onto the form's thread with
            // BeginInvoke. Before that, BeginInvoke would throw, so the reload runs directly.
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(this.OpenFirstGoods));
            }
            else
            {
                this.OpenFirstGoods();
            }
        }

        private void chart_Enter(object sender, EventArgs e)
        {
            m_FocusChart = sender as QuoteChart;
        }

        private void OpenTradeDetail(TradeDetailType type)
        {
            // Nothing is raised without a listener or before any pair is shown.
            if (this.TradeDetailOpen != null && this.MainGoods != null)
            {
                this.TradeDetailOpen(this, new TradeDetailEventArgs(this.MainGoods, type));
            }
        }

        private void miTradeDetail_Click(object sender, EventArgs e)
        {
            this.OpenTradeDetail(TradeDetailType.OnlyTradeDetail);
        }

        private void miPriceDetail_Click(object sender, EventArgs e)
        {
            this.OpenTradeDetail(TradeDetailType.OnlyPriceDetail);
        }

        private void QuoteGoodsManager_TikQuoteUpdate(object sender, UpdateTikQuoteEventArgs e)
        {
            // Only ticks for one of the shown pair's goods redraw the label.
            if (m_Goods != null && (e.Goods.Equals(m_Goods.AGoods) || e.Goods.Equals(m_Goods.HGoods)))
            {
                this.ShowPremium();
            }
        }

        private void QuoteGoodsManager_LastTikUpdate(object sender, UpdateLastTikEventArgs e)
        {
            this.ShowPremium();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Detaches every static handler and drops this form's subscription, so the manager no
            // longer updates goods for a closed window.
            PlusManager.GoodsTableChanged -= new EventHandler(this.PlusManager_GoodsTableChanged);
            QuoteGoodsManager.TikQuoteUpdate -= new EventHandler<UpdateTikQuoteEventArgs>(this.QuoteGoodsManager_TikQuoteUpdate);
            QuoteGoodsManager.LastTikUpdate -= new EventHandler<UpdateLastTikEventArgs>(this.QuoteGoodsManager_LastTikUpdate);
            QuoteGoodsManager.Remove(this);
            this.chartA.ChartDispose();
            this.chartH.ChartDispose();
            base.OnFormClosed(e);
        }
    }
}
