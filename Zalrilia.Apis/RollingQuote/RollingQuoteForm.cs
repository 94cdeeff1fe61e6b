/*
 * A small topmost window that shows one goods at a time and switches to the next every three
 * seconds, showing its name, last price and change rate. OnLoad places it at the bottom right of
 * the primary screen's working area. It then collects the goods from the user's custom plate,
 * falling back to the main goods, and subscribes them under this form. It then shows the first
 * goods and starts the timer. The timer and ShowNext share m_Index, which wraps around the
 * collection. Closing stops the timer and drops the subscription made under this form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Management;

namespace Zalrilia.Apis.RollingQuote
{
    /// <summary>
    /// 滚动行情窗口: 置顶的一行, 每隔几秒换一个品种显示其名称、最新价与涨跌幅. The goods are the
    /// user's self-selected plate, or the main goods when the plate is empty.
    /// </summary>
    public class RollingQuoteForm : Form
    {
        /// <summary>
        /// 自选股板块代码
        /// </summary>
        private const string CustomGoodsPlate = "ZXG";

        private readonly Label lblQuote;
        private readonly Timer timerRoll;
        private readonly GoodsKeyedCollection m_Goods = new GoodsKeyedCollection();
        /// <summary>
        /// Index of the goods on display; it starts at -1 so that the first ShowNext lands on 0.
        /// </summary>
        private int m_Index = -1;

        public RollingQuoteForm()
        {
            this.lblQuote = new Label();
            this.timerRoll = new Timer();
            this.SuspendLayout();
            this.lblQuote.Dock = DockStyle.Fill;
            this.lblQuote.TextAlign = ContentAlignment.MiddleLeft;
            this.lblQuote.DoubleClick += new EventHandler(this.lblQuote_DoubleClick);
            this.timerRoll.Interval = 3000;
            this.timerRoll.Tick += new EventHandler(this.timerRoll_Tick);
            this.BackColor = Color.Black;
            this.ForeColor = Color.WhiteSmoke;
            this.ClientSize = new Size(300, 24);
            this.Controls.Add(this.lblQuote);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.Manual;
            this.Name = "RollingQuoteForm";
            this.Text = "滚动行情";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 正在滚动的品种
        /// </summary>
        public GoodsKeyedCollection Goods
        {
            get { return m_Goods; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // Width and Height are the outer size, so the whole window sits flush in the corner of
            // the area the taskbar leaves free.
            this.Location = new Point(area.Right - this.Width, area.Bottom - this.Height);
            // Anything put into Goods before loading is dropped, and the list is rebuilt from the
            // plate.
            m_Goods.Clear();
            if (QuoteCategoryManager.CustomPlate != null && QuoteCategoryManager.CustomPlate.Contains(CustomGoodsPlate))
            {
                foreach (GoodsBase item in QuoteCategoryManager.CustomPlate[CustomGoodsPlate].Goods)
                {
                    QuoteGoods goods = QuoteCategoryManager.FindGoods(item.ExchangeCode, item.GoodsCode);
                    // Goods that FindGoods cannot resolve are skipped, and repeated Ids are
                    // skipped so each goods rolls only once.
                    if (goods != null && !m_Goods.Contains(goods.Id))
                    {
                        m_Goods.Add(goods);
                    }
                }
            }
            // The main goods stands in only when the plate gave nothing, so a window with no goods
            // at all is possible and shows the empty text.
            if (m_Goods.Count == 0 && QuoteGoodsManager.MainGoods != null)
            {
                m_Goods.Add(QuoteGoodsManager.MainGoods);
            }
            if (m_Goods.Count > 0)
            {
                // Subscribed with this form as owner; OnFormClosed removes by the same owner, so
                // these goods keep updating only while the window is open.
                QuoteGoodsManager.AddGoods(this, m_Goods, null);
            }
            // Shows the first goods at once instead of waiting 3 s for the first tick.
            this.ShowNext();
            this.timerRoll.Start();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            this.timerRoll.Stop();
            QuoteGoodsManager.Remove(this);
            base.OnFormClosed(e);
        }

        private void timerRoll_Tick(object sender, EventArgs e)
        {
            this.ShowNext();
        }

        /// <summary>
        /// 显示下一个品种, 到尾后从头开始
        /// </summary>
        private void ShowNext()
        {
            if (m_Goods.Count == 0)
            {
                this.lblQuote.Text = "没有自选品种";
                return;
            }
            // Wraps around: with 3 goods the index runs 0, 1, 2, 0. The modulo also keeps the
            // index in range if the collection got shorter.
            m_Index = (m_Index + 1) % m_Goods.Count;
            QuoteGoods goods = m_Goods[m_Index];
            // Percent change against the previous close, e.g. Preclose 10 and Last 10.5 give
            // 0.5*100/10 = 5.00%; a zero close or zero last price shows "--" and skips the
            // division.
            string rate = goods.Preclose == 0 || goods.Last == 0 ? "--" : ((goods.Last - goods.Preclose) * 100 / goods.Preclose).ToString("0.00") + "%";
            this.lblQuote.Text = goods.Name + "  " + goods.Last + "  " + rate;
            // Red above the previous close and lime below it; a zero last price stays neutral even
            // though it is below.
            this.lblQuote.ForeColor = goods.Last > goods.Preclose ? Color.Red : (goods.Last < goods.Preclose && goods.Last != 0 ? Color.Lime : Color.WhiteSmoke);
        }

        /// <summary>
        /// 双击回到主窗体: closing raises FormClosed, which the main form handles
        /// </summary>
        private void lblQuote_DoubleClick(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
