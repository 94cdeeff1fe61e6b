/*
 * Edits the alarm conditions in a list whose rows carry each PredictVigilance in their Tag. The
 * rows start from QuoteScoutOption's list. Add validates the text boxes and appends a row, Delete
 * removes the selected rows, and OK replaces the shared list with the rows in order and saves it.
 * Cancel closes without touching the shared list, because no existing condition is changed in
 * place.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.QuoteScout.DataModel;

namespace Zalrilia.Apis.QuoteScout
{
    ///<summary>
    ///预警商品设置: 商品的上破价和下破价, 确定后保存
    ///</summary>
    public class VigilanceSetForm : Form
    {
        private Container components;
        private ListView lvGoods;
        private ColumnHeader colGoods;
        private ColumnHeader colUp;
        private ColumnHeader colDown;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private TextBox txtExchange;
        private TextBox txtCode;
        private TextBox txtUpPrice;
        private TextBox txtDownPrice;
        private Button btnAdd;
        private Button btnDelete;
        private Button btnOK;
        private Button btnCancel;

        public VigilanceSetForm()
        {
            InitializeComponent();
            foreach (PredictVigilance vigilance in QuoteScoutOption.PredictVigilanceList)
            {
                // Rows hold the same objects as the shared list, so OK keeps their LastPrice.
                AddItem(vigilance);
            }
        }

        private void AddItem(PredictVigilance vigilance)
        {
            ListViewItem item = new ListViewItem(vigilance.ToString());
            item.SubItems.Add(vigilance.UpPrice.ToString());
            item.SubItems.Add(vigilance.DownPrice.ToString());
            item.Tag = vigilance;
            lvGoods.Items.Add(item);
        }

        /// <summary>
        /// Blank text means 0, the unused value, and succeeds. Otherwise the text must parse in
        /// invariant format and must not be negative. For example, "1,234.5" gives 1234.5, while
        /// "-3" and "12,5x" fail.
        /// </summary>
        private static bool ReadPrice(TextBox box, out decimal price)
        {
            if (box.Text.Trim().Length == 0)
            {
                price = 0;
                return true;
            }
            return decimal.TryParse(box.Text.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out price) && price >= 0;
        }

        /// <summary>
        /// The Enter key also runs this, because the Add button is the form's AcceptButton.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            string exchange = txtExchange.Text.Trim();
            string code = txtCode.Text.Trim();
            decimal up, down;
            if (exchange.Length == 0 || code.Length == 0)
            {
                MessageDialog.Show(this, "请输入交易所代码和商品代码", "提示");
                return;
            }
            // At least one line must be set: up blank with down 8 passes, while both blank fails.
            if (!ReadPrice(txtUpPrice, out up) || !ReadPrice(txtDownPrice, out down) || (up == 0 && down == 0))
            {
                MessageDialog.Show(this, "请输入正确的上破价或下破价", "提示");
                return;
            }
            PredictVigilance vigilance = new PredictVigilance();
            vigilance.ExchangeCode = exchange;
            vigilance.GoodsCode = code;
            // The name is filled in only for known goods; otherwise the row shows the exchange and
            // code.
            QuoteGoods goods = QuoteCategoryManager.FindGoods(exchange, code);
            if (goods != null)
            {
                vigilance.GoodsName = goods.Name;
            }
            vigilance.UpPrice = up;
            vigilance.DownPrice = down;
            // There is no check for an existing row with the same goods; each row is a separate
            // condition.
            AddItem(vigilance);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lvGoods.SelectedItems)
            {
                lvGoods.Items.Remove(item);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The shared list is rebuilt from the rows. Save then writes it and, if alarms are on,
            // requests quotes.
            QuoteScoutOption.PredictVigilanceList.Clear();
            foreach (ListViewItem item in lvGoods.Items)
            {
                QuoteScoutOption.PredictVigilanceList.Add((PredictVigilance)item.Tag);
            }
            QuoteScoutOption.Save();
            // Setting DialogResult closes the modal dialog.
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.lvGoods = new ListView();
            this.colGoods = new ColumnHeader();
            this.colUp = new ColumnHeader();
            this.colDown = new ColumnHeader();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.txtExchange = new TextBox();
            this.txtCode = new TextBox();
            this.txtUpPrice = new TextBox();
            this.txtDownPrice = new TextBox();
            this.btnAdd = new Button();
            this.btnDelete = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.colGoods.Text = "商品";
            this.colGoods.Width = 120;
            this.colUp.Text = "上破价";
            this.colUp.Width = 80;
            this.colDown.Text = "下破价";
            this.colDown.Width = 80;
            this.lvGoods.Columns.AddRange(new ColumnHeader[] { this.colGoods, this.colUp, this.colDown });
            this.lvGoods.FullRowSelect = true;
            this.lvGoods.Location = new Point(8, 8);
            this.lvGoods.Name = "lvGoods";
            this.lvGoods.Size = new Size(300, 160);
            this.lvGoods.View = View.Details;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(8, 180);
            this.label1.Text = "交易所:";
            this.txtExchange.Location = new Point(60, 176);
            this.txtExchange.Name = "txtExchange";
            this.txtExchange.Size = new Size(80, 21);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(160, 180);
            this.label2.Text = "代码:";
            this.txtCode.Location = new Point(200, 176);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new Size(108, 21);
            this.label3.AutoSize = true;
            this.label3.Location = new Point(8, 208);
            this.label3.Text = "上破价:";
            this.txtUpPrice.Location = new Point(60, 204);
            this.txtUpPrice.Name = "txtUpPrice";
            this.txtUpPrice.Size = new Size(80, 21);
            this.label4.AutoSize = true;
            this.label4.Location = new Point(148, 208);
            this.label4.Text = "下破价:";
            this.txtDownPrice.Location = new Point(200, 204);
            this.txtDownPrice.Name = "txtDownPrice";
            this.txtDownPrice.Size = new Size(108, 21);
            this.btnAdd.Location = new Point(8, 236);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(70, 23);
            this.btnAdd.Text = "添加";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.btnDelete.Location = new Point(84, 236);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(70, 23);
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.btnOK.Location = new Point(162, 236);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(70, 23);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(238, 236);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(70, 23);
            this.btnCancel.Text = "取消";
            this.AcceptButton = this.btnAdd;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(316, 267);
            this.Controls.AddRange(new Control[] { this.lvGoods, this.label1, this.txtExchange, this.label2, this.txtCode,
                this.label3, this.txtUpPrice, this.label4, this.txtDownPrice, this.btnAdd, this.btnDelete, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VigilanceSetForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "预警设置";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
