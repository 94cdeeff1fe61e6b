/*
 * Searches the in-memory goods table for HK goods of a fixed set of sorts and lists their code and
 * name. Query adds a Like clause on code and name to the filter chosen by the constructor, then
 * refills the grid from Caches.Select in code order. The derivative warrant search reuses this
 * form with another filter.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;

namespace Zalrilia.Apis.QuoteDataOperate
{
    /// <summary>
    /// 牛熊证搜索: the HK bull and bear contracts (CattleCard, BearCard) of the goods table whose code or name holds the text searched for.
    /// </summary>
    public class QueryCBBCFrom : Form
    {
        private readonly DataTable result = new DataTable("Result");
        /// <summary>
        /// DataTable filter expression that heads every search; the key clause is appended after it
        /// with And.
        /// </summary>
        private readonly string goodsFilter;
        private TextBox txtKey;
        private Button btnQuery;
        private DataGridView gridResult;

        public QueryCBBCFrom()
            : this("Exchange='81' And (Sort='18' Or Sort='19')", "牛熊证搜索")
        {
        }

        /// <summary>
        /// 搜索goodsFilter所选的品种, 窗口标题为text
        /// </summary>
        protected QueryCBBCFrom(string goodsFilter, string text)
        {
            this.goodsFilter = goodsFilter;
            InitializeComponent();
            this.Text = text;
            result.Columns.Add("代码");
            result.Columns.Add("名称");
            this.gridResult.DataSource = result;
        }

        /// <summary>
        /// 搜索代码或名称含有key的品种; an empty key lists them all.
        /// </summary>
        public void Query(string key)
        {
            string filter = goodsFilter;
            if (!string.IsNullOrEmpty(key))
            {
                // Quotes are doubled and the Like wildcards are bracketed, with "[" handled first
                // so that the brackets added afterwards stay single: key "5%" becomes "5[%]" and
                // matches a literal percent sign.
                string like = key.Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("*", "[*]");
                filter += " And (SecCode Like '%" + like + "%' Or Name Like '%" + like + "%')";
            }
            result.Rows.Clear();
            // A null result leaves the grid empty after the Clear above.
            DataRow[] rows = Caches.Select(MemoryCacheType.GoodsTbl, filter, "SecCode asc");
            if (rows != null)
            {
                foreach (DataRow row in rows)
                {
                    result.Rows.Add(row["SecCode"], row["Name"]);
                }
            }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Trimmed text is used, so an input of only spaces lists every goods of the filter.
            Query(this.txtKey.Text.Trim());
        }

        private void InitializeComponent()
        {
            this.txtKey = new TextBox();
            this.btnQuery = new Button();
            this.gridResult = new DataGridView();
            this.SuspendLayout();
            this.txtKey.SetBounds(12, 12, 200, 21);
            this.btnQuery.SetBounds(220, 11, 75, 23);
            this.btnQuery.Text = "搜索";
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            this.gridResult.AllowUserToAddRows = false;
            this.gridResult.ReadOnly = true;
            this.gridResult.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridResult.SetBounds(12, 42, 560, 400);
            this.AcceptButton = this.btnQuery;
            this.ClientSize = new Size(584, 454);
            this.Controls.AddRange(new Control[] { this.txtKey, this.btnQuery, this.gridResult });
            this.ShowIcon = false;
            this.ResumeLayout(false);
        }
    }
}
