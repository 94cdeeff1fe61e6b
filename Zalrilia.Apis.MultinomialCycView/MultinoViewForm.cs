/*
 * A window that lays its charts out in a grid and leaves to subclasses what each chart shows.
 * UpdateViewCount reads the chart count from the application options, adds or disposes charts to
 * match, places them row by row in the table panel, and then calls the virtual ShowViews.
 * Subclasses share the goods rows and index through GoodsList, GoodsIndex and GetGoods, and use
 * ShowChart to put a goods and cycle into a chart. Entering a chart makes it the focus chart,
 * which MainGoods and cycle changes use.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.MultinomialCycView
{
    /// <summary>
    /// 多图窗体: 按设置的图数(4/6/9)排列的K线图表, 多周期与多股同列共用
    /// </summary>
    public class MultinoViewForm : Form, IMulitViewOperate
    {
        private TableLayoutPanel tableCharts;
        /// <summary>
        /// Kept in grid order; charts are reused across relayouts, so only the surplus ones are
        /// disposed.
        /// </summary>
        private readonly Collection<QuoteChart> m_Charts = new Collection<QuoteChart>();
        private QuoteChart m_FocusChart;
        private DataRow[] m_GoodsList;
        /// <summary>
        /// Its meaning depends on the subclass: the shown goods for the multi-cycle form, or the
        /// first row of the page for the multi-stock form.
        /// </summary>
        private int m_GoodsIndex;

        public MultinoViewForm()
        {
            this.tableCharts = new TableLayoutPanel();
            // Layout is suspended while the panel is set up; ResumeLayout(false) skips an
            // immediate layout pass.
            this.SuspendLayout();
            this.tableCharts.Dock = DockStyle.Fill;
            this.tableCharts.Margin = new Padding(0);
            this.tableCharts.BackColor = System.Drawing.Color.Black;
            this.BackColor = System.Drawing.Color.Black;
            this.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.ShowIcon = false;
            this.Controls.Add(this.tableCharts);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 显示中的图表, 按行排列
        /// </summary>
        public Collection<QuoteChart> Charts
        {
            get { return m_Charts; }
        }

        /// <summary>
        /// 商品行(列"Exchange","SecCode")
        /// </summary>
        protected DataRow[] GoodsList
        {
            get { return m_GoodsList; }
            set { m_GoodsList = value; }
        }

        /// <summary>
        /// 当前商品行序号
        /// </summary>
        protected int GoodsIndex
        {
            get { return m_GoodsIndex; }
            set { m_GoodsIndex = value; }
        }

        /// <summary>
        /// 焦点图的品种, 没有焦点时为第一个图的品种
        /// </summary>
        public QuoteGoods MainGoods
        {
            get
            {
                // A relayout can remove and dispose the focus chart without clearing this field,
                // so the chart must still be in Charts and visible to count.
                if (m_FocusChart != null && m_FocusChart.Visible && m_Charts.Contains(m_FocusChart))
                {
                    return m_FocusChart.Goods;
                }
                return m_Charts.Count > 0 && m_Charts[0].Visible ? m_Charts[0].Goods : null;
            }
        }

        /// <summary>
        /// 焦点图
        /// </summary>
        protected QuoteChart FocusChart
        {
            get { return m_FocusChart; }
        }

        /// <summary>
        /// 按 ApplicationOptions 的图数重排后重新显示
        /// </summary>
        public void UpdateViewCount()
        {
            // Any ViewCount other than Six or Nine falls back to 4 charts in 2 columns.
            int count = 4;
            int columns = 2;
            switch (ApplicationOptions.Default.QuoteView.ViewCount)
            {
                case ViewCount.Six:
                    count = 6;
                    columns = 3;
                    break;
                case ViewCount.Nine:
                    count = 9;
                    columns = 3;
                    break;
            }

            this.tableCharts.SuspendLayout();
            // Surplus charts come off the end, so the first charts keep their place and state.
            while (m_Charts.Count > count)
            {
                QuoteChart chart = m_Charts[m_Charts.Count - 1];
                m_Charts.Remove(chart);
                this.tableCharts.Controls.Remove(chart);
                chart.Dispose();
            }
            while (m_Charts.Count < count)
            {
                // A chart gets the Enter handler once, when it is created; reused charts keep
                // theirs.
                QuoteChart chart = new QuoteChart();
                chart.Dock = DockStyle.Fill;
                chart.Margin = new Padding(1);
                chart.IsDefaultCycle = false;
                chart.AllowDrawLine = false;
                chart.HideCycTool();
                chart.Enter += new EventHandler(this.chart_Enter);
                m_Charts.Add(chart);
            }

            // Every count divides evenly: 4/2 = 2, 6/3 = 2 and 9/3 = 3 rows.
            int rows = count / columns;
            // Clearing the panel removes the charts without disposing them; they are added back
            // below.
            this.tableCharts.Controls.Clear();
            this.tableCharts.ColumnStyles.Clear();
            this.tableCharts.RowStyles.Clear();
            this.tableCharts.ColumnCount = columns;
            this.tableCharts.RowCount = rows;
            for (int i = 0; i < columns; i++)
            {
                this.tableCharts.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F / columns));
            }
            for (int i = 0; i < rows; i++)
            {
                this.tableCharts.RowStyles.Add(new RowStyle(SizeType.Percent, 100F / rows));
            }
            for (int i = 0; i < count; i++)
            {
                // Charts fill the grid row by row: with 3 columns, chart 4 goes to column 1, row
                // 1.
                this.tableCharts.Controls.Add(m_Charts[i], i % columns, i / columns);
            }
            this.tableCharts.ResumeLayout(true);

            // ShowViews runs after the grid is complete, so subclasses can index Charts at every
            // position.
            this.ShowViews();
        }

        /// <summary>
        /// 把品种与周期放到各图
        /// </summary>
        protected virtual void ShowViews()
        {
        }

        public virtual void MovePrevPage()
        {
        }

        public virtual void MoveNextPage()
        {
        }

        public virtual void ChangeCyc(CycleType cyc)
        {
        }

        /// <summary>
        /// 取商品行对应的行情商品, 序号越界时为 null
        /// </summary>
        protected QuoteGoods GetGoods(int index)
        {
            // Null for a missing list or an out-of-range index; the subclasses pass that on to
            // ShowChart, which hides the chart.
            if (m_GoodsList == null || index < 0 || index >= m_GoodsList.Length)
            {
                return null;
            }
            DataRow row = m_GoodsList[index];
            // The row must have Exchange and SecCode columns. The goods is looked up through
            // QuoteCategoryManager rather than built from the row.
            return QuoteCategoryManager.FindGoods(row["Exchange"].ToString(), row["SecCode"].ToString());
        }

        /// <summary>
        /// 在图中显示品种的周期; 没有品种时隐藏该图
        /// </summary>
        protected static void ShowChart(QuoteChart chart, QuoteGoods goods, CycleType cyc)
        {
            // The chart is hidden before returning, so a null goods leaves its previous goods and
            // cycle in place but out of sight.
            chart.Visible = goods != null;
            if (goods == null)
            {
                return;
            }
            // The cycle is set before the goods, because setting the goods builds the view with
            // the chart's current cycle.
            chart.CycleType = cyc;
            chart.Goods = goods;
            chart.ChangeChartAnalyseCycle(cyc);
        }

        private void chart_Enter(object sender, EventArgs e)
        {
            // The focus stays set after a chart is removed, which is why MainGoods checks
            // membership before using it.
            m_FocusChart = sender as QuoteChart;
        }
    }
}
