/*
 * Lets the user pick one factor, a comparison and a value, and lists the HK goods that match. The
 * constructor subscribes to the link's responses and asks for the factor options. The XML reply
 * fills cmbFactor and the parallel factors list. btnQuery_Click passes the selected factor's ID to
 * Query, which sends a two-row condition table. The DataTable reply replaces the grid's rows with
 * code, name and value, and both replies are applied on the UI thread once the window handle
 * exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.QuoteDataOperate
{
    /// <summary>
    /// 港股条件选股: the factors come from the server's factor options; a query sends one
    /// condition (factor, compare, value) for the HK goods and lists the goods the server answers.
    /// </summary>
    public class ConditionSelecedStockFrom : Form
    {
        private readonly DataTable result = new DataTable("Result");
        /// <summary>
        /// The ID and shown name of each factor, in the same order as cmbFactor's items, so a combo
        /// index picks the ID to send.
        /// </summary>
        private readonly List<KeyValuePair<string, string>> factors = new List<KeyValuePair<string, string>>();
        private ComboBox cmbFactor;
        private ComboBox cmbCompare;
        private TextBox txtValue;
        private Button btnQuery;
        private DataGridView gridResult;

        public ConditionSelecedStockFrom()
        {
            InitializeComponent();
            result.Columns.Add("代码");
            result.Columns.Add("名称");
            result.Columns.Add("数值");
            this.gridResult.DataSource = result;
            // Subscribed before the request so the reply reaches the handler; Dispose detaches it,
            // since the static event would otherwise keep this form referenced.
            LinkerManager.Response += new EventHandler<ResponseEventArgs>(LinkerManager_Response);
            // The options are asked for by the server's current date, not the local clock.
            LinkerManager.RequestConditionIndex(ApplicationParamater.ServerTimeNow.ToString("yyyy-MM-dd"));
        }

        /// <summary>
        /// 选股: the goods whose factor compares with the value as asked (">", "<" or "=")
        /// </summary>
        public void Query(string factorId, string compare, string value)
        {
            DataTable table = new DataTable("Condition");
            table.Columns.Add("ID");
            table.Columns.Add("Compare");
            table.Columns.Add("Value");
            // The first row is the header: no sort, the HK range.
            table.Rows.Add("0", "81", string.Empty);
            // The single condition row: factor ID, comparison text and value go as given, e.g.
            // ("12", ">", "5").
            table.Rows.Add(factorId, compare, value);
            LinkerManager.RequestIndexContent(table);
        }

        private void LinkerManager_Response(object sender, ResponseEventArgs e)
        {
            MethodInvoker fill = null;
            // Both the function code and the data type must match; responses meant for other
            // windows on the same link are skipped.
            if (e.FunCode == (int)AppFunction.FactorOption && e.Data is XmlDocument)
            {
                fill = delegate { FillFactors((XmlDocument)e.Data); };
            }
            else if (e.FunCode == (int)AppFunction.FactorContent && e.Data is DataTable)
            {
                fill = delegate { FillResult((DataTable)e.Data); };
            }
            if (fill != null)
            {
                // BeginInvoke needs a window handle; before one exists the fill runs directly on
                // the delivering thread.
                if (this.IsHandleCreated)
                    this.BeginInvoke(fill);
                else
                    fill();
            }
        }

        private void FillFactors(XmlDocument doc)
        {
            factors.Clear();
            this.cmbFactor.Items.Clear();
            foreach (XmlNode row in doc.SelectNodes("/configuration/Translation/Row"))
            {
                // The ID is what Query sends, and it is also the shown name when no Name code
                // follows.
                string id = row.Attributes["ID"].Value;
                string name = id;
                foreach (XmlNode code in row.SelectNodes("Code"))
                {
                    // Split at the first space only, so "Name Price to book" gives "Price to
                    // book"; codes with another key are ignored, and the last Name code wins.
                    string[] pair = code.InnerText.Split(new char[] { ' ' }, 2);
                    if (pair.Length == 2 && pair[0] == "Name")
                        name = pair[1];
                }
                factors.Add(new KeyValuePair<string, string>(id, name));
                this.cmbFactor.Items.Add(name);
            }
            // The first factor is preselected so a query can run at once; the index stays -1 when
            // no factor arrived.
            if (this.cmbFactor.Items.Count > 0)
                this.cmbFactor.SelectedIndex = 0;
        }

        private void FillResult(DataTable content)
        {
            result.Rows.Clear();
            // Row 0 is the reply's header.
            for (int i = 1; i < content.Rows.Count; i++)
            {
                string code = content.Rows[i]["StockCode"].ToString();
                // The lookup uses exchange "81", the range the header row asked for; a code
                // missing from the goods table shows an empty name.
                QuoteGoods goods = QuoteCategoryManager.FindGoods("81", code);
                result.Rows.Add(code, goods == null ? string.Empty : goods.Name, content.Rows[i]["Value"]);
            }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Only blankness is checked; the value is sent as text, not parsed as a number.
            if (this.cmbFactor.SelectedIndex < 0 || this.txtValue.Text.Trim().Length == 0)
            {
                MessageDialog.Show(this, "请选择条件.");
                return;
            }
            Query(factors[this.cmbFactor.SelectedIndex].Key, this.cmbCompare.Text, this.txtValue.Text.Trim());
        }

        protected override void Dispose(bool disposing)
        {
            // Detaching uses a new delegate to the same method, which C# delegate equality matches
            // to the one added in the constructor.
            LinkerManager.Response -= new EventHandler<ResponseEventArgs>(LinkerManager_Response);
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cmbFactor = new ComboBox();
            this.cmbCompare = new ComboBox();
            this.txtValue = new TextBox();
            this.btnQuery = new Button();
            this.gridResult = new DataGridView();
            this.SuspendLayout();
            this.cmbFactor.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbFactor.SetBounds(12, 12, 180, 20);
            this.cmbCompare.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCompare.Items.AddRange(new object[] { ">", "<", "=" });
            this.cmbCompare.SelectedIndex = 0;
            this.cmbCompare.SetBounds(200, 12, 50, 20);
            this.txtValue.SetBounds(258, 12, 100, 21);
            this.btnQuery.SetBounds(366, 11, 75, 23);
            this.btnQuery.Text = "选股";
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            this.gridResult.AllowUserToAddRows = false;
            this.gridResult.ReadOnly = true;
            this.gridResult.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridResult.SetBounds(12, 42, 560, 400);
            this.ClientSize = new Size(584, 454);
            this.Controls.AddRange(new Control[] { this.cmbFactor, this.cmbCompare, this.txtValue, this.btnQuery, this.gridResult });
            this.ShowIcon = false;
            this.Text = "港股条件选股";
            this.ResumeLayout(false);
        }
    }
}
