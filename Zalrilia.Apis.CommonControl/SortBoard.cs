/*
 * Pop-up tree of market categories that turns a clicked leaf into a goods filter. Becoming visible
 * rebuilds the tree from the rows of CategoryMenuManager.dtMarketDetail whose isvalid is '1', then
 * sizes the control from its top-level nodes, capped by MaxHeight. Clicking a leaf hides the board
 * and raises FilterSortBoard with the filter that SetQuoteNavigateForm.GetSortFilter builds from
 * that row. Losing focus also hides it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl.Quote;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 分类面板: 列出市场分类(CategoryMenuManager.dtMarketDetail), 点选一项即给出该分类的商品过滤条件
    /// </summary>
    public class SortBoard : UserControl
    {
        private TreeView tvSort;
        /// <summary>
        /// Zero or less means LoadSort puts no cap on the height.
        /// </summary>
        private int m_MaxHeight;

        /// <summary>
        /// 选定分类时引发, 带出过滤条件与分类名
        /// </summary>
        public event EventHandler<SortBoardFilterEventArgs> FilterSortBoard;

        public SortBoard()
        {
            this.tvSort = new TreeView();
            this.SuspendLayout();
            this.tvSort.BackColor = Color.Black;
            this.tvSort.ForeColor = Color.WhiteSmoke;
            this.tvSort.BorderStyle = BorderStyle.FixedSingle;
            this.tvSort.Dock = DockStyle.Fill;
            this.tvSort.HideSelection = false;
            this.tvSort.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.tvSort_NodeMouseClick);
            this.tvSort.Leave += new EventHandler(this.tvSort_Leave);
            this.Controls.Add(this.tvSort);
            this.Size = new Size(180, 240);
            // Starts hidden; showing it is what loads the tree.
            this.Visible = false;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 面板的最大高度
        /// </summary>
        public int MaxHeight
        {
            get { return this.m_MaxHeight; }
            set { this.m_MaxHeight = value; }
        }

        /// <summary>
        /// Each show reloads the valid market rows: codes of up to three characters are markets,
        /// longer codes the varieties under the market before them.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (this.Visible)
            {
                this.LoadSort();
            }
            base.OnVisibleChanged(e);
        }

        private void LoadSort()
        {
            this.tvSort.Nodes.Clear();
            if (CategoryMenuManager.dtMarketDetail != null)
            {
                TreeNode market = null;
                // Rows are taken in the order Select returns them, so a variety goes under the
                // nearest earlier market row. A variety that comes before any market is dropped.
                foreach (DataRow dr in CategoryMenuManager.dtMarketDetail.Select("isvalid='1'"))
                {
                    string code = dr["modecode"].ToString();
                    TreeNode node = new TreeNode(dr["modename"].ToString());
                    // The row is kept in Tag so the click handler can build the filter from it.
                    node.Tag = dr;
                    if (code.Length <= 3)
                    {
                        market = node;
                        this.tvSort.Nodes.Add(node);
                    }
                    else if (market != null)
                    {
                        market.Nodes.Add(node);
                    }
                }
            }

            // One row per top-level node, plus one spare row and 4 pixels; expanded children are
            // not counted. Example: ItemHeight 16 with 5 markets gives 100.
            int height = (this.tvSort.ItemHeight * (this.tvSort.Nodes.Count + 1)) + 4;
            if (this.m_MaxHeight > 0 && height > this.m_MaxHeight)
            {
                height = this.m_MaxHeight;
            }
            // Never shorter than four rows, even when the tree is empty or MaxHeight is smaller;
            // ItemHeight 16 gives at least 64.
            this.Height = Math.Max(height, this.tvSort.ItemHeight * 4);
        }

        /// <summary>
        /// A market with varieties opens; a node without children gives its filter and hides the
        /// board.
        /// </summary>
        private void tvSort_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Nodes.Count > 0)
            {
                e.Node.Toggle();
                return;
            }
            DataRow dr = e.Node.Tag as DataRow;
            if (dr == null)
            {
                return;
            }
            // The board is hidden before the event is raised, so a handler sees it already closed.
            this.Hide();
            if (this.FilterSortBoard != null)
            {
                string filter = SetQuoteNavigateForm.GetSortFilter(dr["exchange"].ToString(), dr["sort"].ToString(), dr["indexcode"].ToString(), dr["sort2"].ToString());
                this.FilterSortBoard(this, new SortBoardFilterEventArgs(filter, dr["modename"].ToString()));
            }
        }

        private void tvSort_Leave(object sender, EventArgs e)
        {
            this.Hide();
        }
    }
}
