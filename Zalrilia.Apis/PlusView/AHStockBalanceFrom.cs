/*
 * Lists every A/H pair from the pair table with both prices, the rate, the H price in RMB and the
 * premium, which is red above zero and lime below. LoadGoods rebuilds m_Rows, m_Goods and the list
 * items in step, so index i in each refers to the same pair. It also subscribes the goods of all
 * pairs under this form as key. Ticks redraw the rows that hold the ticked goods, snapshots redraw
 * every row, and table changes reload the list. Derived classes replace the caption, the columns
 * and the table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Management;

namespace Zalrilia.Apis.PlusView
{
    /// <summary>
    /// AH溢价: 每对A股与H股的价格与溢价率, 随行情更新. 双击一行打开该对的分时图.
    /// </summary>
    public class AHStockBalanceFrom : Form
    {
        private ListView lvGoods;
        /// <summary>
        /// Starts as an empty array, so a double-click before loading never passes null rows.
        /// </summary>
        private DataRow[] m_Rows = new DataRow[0];
        /// <summary>
        /// Kept parallel to lvGoods.Items: entry i is the pair drawn in item i.
        /// </summary>
        private readonly List<AHGoods> m_Goods = new List<AHGoods>();

        public AHStockBalanceFrom()
        {
            this.lvGoods = new ListView();
            this.SuspendLayout();
            this.lvGoods.Dock = DockStyle.Fill;
            this.lvGoods.View = View.Details;
            this.lvGoods.FullRowSelect = true;
            this.lvGoods.MultiSelect = false;
            this.lvGoods.HideSelection = false;
            this.lvGoods.BackColor = Color.Black;
            this.lvGoods.ForeColor = Color.WhiteSmoke;
            // The constructor reads this virtual property, so an override runs before its own
            // class's constructor and must not depend on that class's fields.
            foreach (string column in this.ColumnCaptions)
            {
                this.lvGoods.Columns.Add(column, 90);
            }
            this.lvGoods.DoubleClick += new EventHandler(this.lvGoods_DoubleClick);
            this.ClientSize = new Size(784, 562);
            this.Controls.Add(this.lvGoods);
            this.ShowIcon = false;
            this.Name = "AHStockBalanceFrom";
            this.Text = this.Caption;
            this.ResumeLayout(false);

            PlusManager.GoodsTableChanged += new EventHandler(this.PlusManager_GoodsTableChanged);
            QuoteGoodsManager.TikQuoteUpdate += new EventHandler<UpdateTikQuoteEventArgs>(this.QuoteGoodsManager_TikQuoteUpdate);
            QuoteGoodsManager.LastTikUpdate += new EventHandler<UpdateLastTikEventArgs>(this.QuoteGoodsManager_LastTikUpdate);
            // Loads the list here, before the handle exists, so it runs directly rather than
            // through BeginInvoke.
            this.LoadGoods();
        }

        /// <summary>
        /// 窗口标题
        /// </summary>
        protected virtual string Caption
        {
            get { return "AH溢价"; }
        }

        /// <summary>
        /// 列标题
        /// </summary>
        protected virtual string[] ColumnCaptions
        {
            get { return new string[] { "名称", "A股代码", "A股价", "H股代码", "H股价", "汇率", "H股价(人民币)", "溢价率%" }; }
        }

        /// <summary>
        /// 股票对列表
        /// </summary>
        protected virtual DataTable GoodsTable
        {
            get { return PlusManager.AHGoodsTable; }
        }

        /// <summary>
        /// Builds the rows from the pair list (pairs whose goods the goods table lacks are left out)
        /// and subscribes their goods.
        /// </summary>
        private void LoadGoods()
        {
            m_Goods.Clear();
            List<DataRow> rows = new List<DataRow>();
            GoodsKeyedCollection visible = new GoodsKeyedCollection();
            // With no table yet, the list is emptied and nothing is subscribed.
            DataTable table = this.GoodsTable;
            if (table != null)
            {
                foreach (DataRow row in table.Rows)
                {
                    // Rows for which GetGoods returns null are left out of m_Rows too, which keeps
                    // the row array and the list indexes aligned.
                    AHGoods goods = PlusManager.GetGoods(row);
                    if (goods == null)
                    {
                        continue;
                    }
                    rows.Add(row);
                    m_Goods.Add(goods);
                    // The Id checks subscribe a goods that appears in several pairs only once.
                    if (!visible.Contains(goods.AGoods.Id))
                    {
                        visible.Add(goods.AGoods);
                    }
                    if (!visible.Contains(goods.HGoods.Id))
                    {
                        visible.Add(goods.HGoods);
                    }
                }
            }
            m_Rows = rows.ToArray();
            this.lvGoods.BeginUpdate();
            this.lvGoods.Items.Clear();
            foreach (AHGoods goods in m_Goods)
            {
                // One blank subitem per column, so ShowGoods can set SubItems[0] to SubItems[7] by
                // index.
                string[] texts = new string[this.lvGoods.Columns.Count];
                for (int i = 0; i < texts.Length; i++)
                {
                    texts[i] = string.Empty;
                }
                ListViewItem item = new ListViewItem(texts);
                // Without this, the item's own colour would override the premium cell's colour.
                item.UseItemStyleForSubItems = false;
                this.lvGoods.Items.Add(item);
                this.ShowGoods(item, goods);
            }
            this.lvGoods.EndUpdate();
            // AddGoods is skipped when no pair was kept.
            if (visible.Count > 0)
            {
                QuoteGoodsManager.AddGoods(this, visible, null);
            }
        }

        private void ShowGoods(ListViewItem item, AHGoods goods)
        {
            // For example, A at 10, H at 5 and a rate of 0.9 show an H price of 4.50 in RMB and a
            // premium of 122.22, coloured red.
            decimal? premium = goods.Premium;
            string[] texts = new string[] {
                goods.AGoods.Name,
                goods.AGoods.GoodsCode,
                FormatPrice(goods.AGoods.Last),
                goods.HGoods.GoodsCode,
                FormatPrice(goods.HGoods.Last),
                goods.Rate > 0 ? goods.Rate.ToString("0.0000") : "--",
                FormatPrice(goods.HPriceInRmb),
                premium.HasValue ? premium.Value.ToString("0.00") : "--" };
            for (int i = 0; i < texts.Length; i++)
            {
                item.SubItems[i].Text = texts[i];
            }
            ListViewItem.ListViewSubItem premiumItem = item.SubItems[texts.Length - 1];
            // Red for a positive premium, lime for a negative one, and the default colour for zero
            // or no value.
            premiumItem.ForeColor = premium.HasValue && premium.Value > 0 ? Color.Red : (premium.HasValue && premium.Value < 0 ? Color.Lime : Color.WhiteSmoke);
        }

        private static string FormatPrice(decimal price)
        {
            // "0.00##" gives two to four decimals: 12.5 shows "12.50" and 3.14159 shows "3.1416".
            // Zero or below shows "--".
            return price > 0 ? price.ToString("0.00##") : "--";
        }

        /// <summary>
        /// Recomputes the rows of the pairs holding the goods.
        /// </summary>
        private void RefreshGoods(QuoteGoods goods)
        {
            // Index i addresses both m_Goods and lvGoods.Items because LoadGoods filled them
            // together.
            for (int i = 0; i < m_Goods.Count; i++)
            {
                // A null goods, sent by snapshot events, redraws every row.
                if (goods == null || m_Goods[i].AGoods.Equals(goods) || m_Goods[i].HGoods.Equals(goods))
                {
                    this.ShowGoods(this.lvGoods.Items[i], m_Goods[i]);
                }
            }
        }

        private void QuoteGoodsManager_TikQuoteUpdate(object sender, UpdateTikQuoteEventArgs e)
        {
            this.RefreshGoods(e.Goods);
        }

        private void QuoteGoodsManager_LastTikUpdate(object sender, UpdateLastTikEventArgs e)
        {
            this.RefreshGoods(null);
        }

        private void PlusManager_GoodsTableChanged(object sender, EventArgs e)
        {
            // Queued with BeginInvoke once the handle exists. Before that, BeginInvoke would
            // throw, so the reload runs directly.
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(this.LoadGoods));
            }
            else
            {
                this.LoadGoods();
            }
        }

        private void lvGoods_DoubleClick(object sender, EventArgs e)
        {
            // With MultiSelect off, there is at most one selected index. It addresses m_Goods and
            // m_Rows alike.
            if (this.lvGoods.SelectedIndices.Count > 0)
            {
                int index = this.lvGoods.SelectedIndices[0];
                // Makes the A share the main goods and raises AHGoodsOpen with the kept rows and
                // this index.
                QuoteGoodsManager.Open(m_Goods[index], m_Rows, index);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Detaches the static handlers and drops the subscription, so the manager no longer
            // updates or keeps this closed window.
            PlusManager.GoodsTableChanged -= new EventHandler(this.PlusManager_GoodsTableChanged);
            QuoteGoodsManager.TikQuoteUpdate -= new EventHandler<UpdateTikQuoteEventArgs>(this.QuoteGoodsManager_TikQuoteUpdate);
            QuoteGoodsManager.LastTikUpdate -= new EventHandler<UpdateLastTikEventArgs>(this.QuoteGoodsManager_LastTikUpdate);
            QuoteGoodsManager.Remove(this);
            base.OnFormClosed(e);
        }
    }
}
