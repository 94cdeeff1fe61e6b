/*
 * Lets the user tick data items and fetch their values for every goods of one market. The
 * constructor subscribes to the link's responses and asks for the item catalog, whose reply fills
 * the catalog table and the checked list row for row. Query sends the ticked catalog rows together
 * with all of the market's codes. The reply, one row per code and item, is folded into one result
 * row per goods with a column per ticked item, and both replies are applied on the UI thread once
 * the handle exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Data.CommResponse;

namespace Zalrilia.Apis.QuoteDataOperate
{
    /// <summary>
    /// 数据提取: the distill items come from the server's catalog; a query sends the ticked
    /// items and the codes of the market's goods (HK, or Shanghai and Shenzhen), and the reply's
    /// values fill one row per goods of the market that the server answers for.
    /// </summary>
    public class QuoteDataDistillFrom : Form
    {
        /// <summary>
        /// Fixed per window; it selects the exchange filter in MarketGoods.
        /// </summary>
        private readonly bool m_HKStock;
        /// <summary>
        /// Row i describes lstItems item i; Query and FillResult index it by the list's checked
        /// indices, so both are filled together in one order by FillCatalog.
        /// </summary>
        private readonly DataTable catalog = new DataTable("DistillCatalog");
        private readonly DataTable result = new DataTable("DistillResult");
        private CheckedListBox lstItems;
        private DataGridView gridResult;
        private Button btnQuery;
        private Label lblState;

        public QuoteDataDistillFrom(bool hkStock)
        {
            m_HKStock = hkStock;
            InitializeComponent();
            this.Text = hkStock ? "港股数据提取" : "内地数据提取";
            this.gridResult.DataSource = result;
            LinkerManager.Response += new EventHandler<ResponseEventArgs>(LinkerManager_Response);
            LinkerManager.RequestDataDistillCatalog(string.Empty);
        }

        /// <summary>
        /// 本市场的商品
        /// </summary>
        private DataRow[] MarketGoods()
        {
            string filter = m_HKStock ? "Exchange='81'" : "Exchange='17' Or Exchange='18'";
            DataRow[] rows = Caches.Select(MemoryCacheType.GoodsTbl, filter, "SecCode asc");
            // Select may return null; the empty array lets callers loop without a check.
            return rows ?? new DataRow[0];
        }

        /// <summary>
        /// 提取: the ticked items for the market's goods
        /// </summary>
        public void Query()
        {
            List<DataRow> items = new List<DataRow>();
            foreach (int index in this.lstItems.CheckedIndices)
            {
                items.Add(catalog.Rows[index]);
            }
            List<string> codes = new List<string>();
            foreach (DataRow row in MarketGoods())
            {
                codes.Add(row["SecCode"].ToString());
            }
            // Nothing is sent when no item is ticked or no goods of the market are cached.
            if (items.Count == 0 || codes.Count == 0)
            {
                MessageDialog.Show(this, "请选择提取项目.");
                return;
            }
            this.lblState.Text = "正在提取...";
            // The codes go as one comma-joined string in code order, e.g. "A,B,C".
            LinkerManager.RequestDistllContent(items.ToArray(), string.Join(",", codes.ToArray()));
        }

        private void LinkerManager_Response(object sender, ResponseEventArgs e)
        {
            MethodInvoker fill = null;
            if (e.FunCode == (int)AppFunction.DataExtractorList && e.Data is CacheResponseData)
            {
                fill = delegate { FillCatalog((CacheResponseData)e.Data); };
            }
            else if (e.FunCode == (int)AppFunction.ReqDataDistllContent && e.Data is DataTable)
            {
                fill = delegate { FillResult((DataTable)e.Data); };
            }
            if (fill != null)
            {
                if (this.IsHandleCreated)
                    this.BeginInvoke(fill);
                else
                    fill();
            }
        }

        private void FillCatalog(CacheResponseData data)
        {
            catalog.Clear();
            this.lstItems.Items.Clear();
            foreach (Dictionary<string, string> item in data.DataCollection)
            {
                // Columns are added as new keys appear, so earlier rows hold DBNull in a column
                // that first shows up in a later item.
                foreach (string key in item.Keys)
                {
                    if (!catalog.Columns.Contains(key))
                        catalog.Columns.Add(key);
                }
                DataRow row = catalog.NewRow();
                foreach (KeyValuePair<string, string> pair in item)
                {
                    row[pair.Key] = pair.Value;
                }
                catalog.Rows.Add(row);
                string name;
                // Each item is added already ticked; its label is the Name field, or else the PID
                // cell.
                this.lstItems.Items.Add(item.TryGetValue("Name", out name) ? name : row["PID"].ToString(), true);
            }
        }

        private void FillResult(DataTable content)
        {
            result.Rows.Clear();
            result.Columns.Clear();
            result.Columns.Add("代码");
            result.Columns.Add("名称");
            Dictionary<string, string> names = new Dictionary<string, string>();
            // The columns and the PID-to-name map come from what is ticked when the reply arrives,
            // not when the query was sent.
            foreach (int index in this.lstItems.CheckedIndices)
            {
                names[catalog.Rows[index]["PID"].ToString()] = this.lstItems.Items[index].ToString();
                result.Columns.Add(this.lstItems.Items[index].ToString());
            }
            foreach (DataRow goods in MarketGoods())
            {
                DataRow row = null;
                // The reply is searched once per goods; quotes in the code are doubled to keep the
                // filter valid.
                foreach (DataRow value in content.Select("StockCode='" + goods["SecCode"].ToString().Replace("'", "''") + "'"))
                {
                    string name;
                    // Values for PIDs that are not ticked are skipped, e.g. goods X with (P1, 5)
                    // and (P2, 7), and only P1 ticked as "A", gives row X with A = 5.
                    if (!names.TryGetValue(value["PID"].ToString(), out name))
                        continue;
                    if (row == null)
                    {
                        row = result.NewRow();
                        row["代码"] = goods["SecCode"];
                        row["名称"] = goods["Name"];
                    }
                    row[name] = value["Value"];
                }
                // Goods with no ticked value in the reply get no row, so the count below is of
                // goods the server answered for.
                if (row != null)
                {
                    result.Rows.Add(row);
                }
            }
            // The grid takes the new columns only when bound again.
            this.gridResult.DataSource = null;
            this.gridResult.DataSource = result;
            this.lblState.Text = "共 " + result.Rows.Count + " 个品种";
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            Query();
        }

        protected override void Dispose(bool disposing)
        {
            // The static link event would otherwise keep calling this disposed form.
            LinkerManager.Response -= new EventHandler<ResponseEventArgs>(LinkerManager_Response);
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lstItems = new CheckedListBox();
            this.gridResult = new DataGridView();
            this.btnQuery = new Button();
            this.lblState = new Label();
            this.SuspendLayout();
            this.lstItems.CheckOnClick = true;
            this.lstItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.lstItems.SetBounds(12, 12, 180, 440);
            this.gridResult.AllowUserToAddRows = false;
            this.gridResult.ReadOnly = true;
            this.gridResult.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridResult.SetBounds(200, 12, 580, 440);
            this.btnQuery.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnQuery.SetBounds(12, 462, 75, 23);
            this.btnQuery.Text = "提取";
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            this.lblState.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblState.SetBounds(200, 466, 580, 18);
            this.ClientSize = new Size(792, 497);
            this.Controls.AddRange(new Control[] { this.lstItems, this.gridResult, this.btnQuery, this.lblState });
            this.ShowIcon = false;
            this.ResumeLayout(false);
        }
    }
}
