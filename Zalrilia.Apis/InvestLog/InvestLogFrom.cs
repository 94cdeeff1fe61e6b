/*
 * The saved logs are loaded once into m_Logs, and each is listed as a row whose Tag is the log
 * object itself. Add and delete change the collection and the rows together. Each then writes the
 * whole collection back through InvestManages before raising investChange, so a listener sees what
 * was saved.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;

namespace Zalrilia.Apis.InvestLog
{
    ///<summary>
    ///投资日志: 添加和删除日志, 改变后保存并通知 investChange
    ///</summary>
    public class InvestLogFrom : Form
    {
        private Container components;
        private ListView lvLog;
        private ColumnHeader colTime;
        private ColumnHeader colGoods;
        private ColumnHeader colOperate;
        private ColumnHeader colPrice;
        private ColumnHeader colVolume;
        private ColumnHeader colContent;
        private DateTimePicker dtpTime;
        private TextBox txtExchange;
        private TextBox txtCode;
        private ComboBox cboOperate;
        private TextBox txtPrice;
        private TextBox txtVolume;
        private TextBox txtContent;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Button btnAdd;
        private Button btnDelete;
        private Button btnClose;

        /// <summary>
        /// The loaded collection; rows reach its items through Tag, so a delete removes that very
        /// object.
        /// </summary>
        private Collection<InvestLogItem> m_Logs;

        /// <summary>
        /// 日志改变
        /// </summary>
        public event EventHandler investChange;

        public InvestLogFrom()
        {
            InitializeComponent();
            // Index 0 selects 买入, so a new log's Operate text is never empty in this
            // drop-down-only list.
            cboOperate.SelectedIndex = 0;
            m_Logs = InvestManages.LoadInvestLogs();
            foreach (InvestLogItem log in m_Logs)
            {
                AddItem(log);
            }
        }

        private void AddItem(InvestLogItem log)
        {
            // Uses the same format as the picker, so seconds are not shown.
            ListViewItem item = new ListViewItem(log.Time.ToString("yyyy-MM-dd HH:mm"));
            item.SubItems.Add(log.ExchangeCode + " " + log.GoodsCode);
            item.SubItems.Add(log.Operate);
            item.SubItems.Add(log.Price.ToString());
            item.SubItems.Add(log.Volume.ToString());
            item.SubItems.Add(log.Content);
            item.Tag = log;
            lvLog.Items.Add(item);
        }

        /// <summary>
        /// 保存并通知
        /// </summary>
        private void SaveAndNotify()
        {
            InvestManages.SaveInvestLogs(m_Logs);
            if (investChange != null)
            {
                investChange(this, EventArgs.Empty);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            decimal price, volume;
            // Empty or whitespace-only codes stop here, before any number is parsed.
            if (txtExchange.Text.Trim().Length == 0 || txtCode.Text.Trim().Length == 0)
            {
                MessageDialog.Show(this, "请输入交易所代码和商品代码", "提示");
                return;
            }
            // Both fields are parsed with the invariant culture and Number style: "1,234.5" gives
            // 1234.5. If either parse fails, nothing is added.
            if (!decimal.TryParse(txtPrice.Text.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out price)
                || !decimal.TryParse(txtVolume.Text.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out volume))
            {
                MessageDialog.Show(this, "请输入正确的价格和数量", "提示");
                return;
            }
            InvestLogItem log = new InvestLogItem();
            log.Time = dtpTime.Value;
            log.ExchangeCode = txtExchange.Text.Trim();
            log.GoodsCode = txtCode.Text.Trim();
            log.Operate = cboOperate.Text;
            log.Price = price;
            log.Volume = volume;
            // Content is kept as typed, untrimmed, unlike the two codes.
            log.Content = txtContent.Text;
            // The collection and the list view are both updated before saving, so the saved file
            // and the rows stay matched.
            m_Logs.Add(log);
            AddItem(log);
            SaveAndNotify();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lvLog.SelectedItems.Count == 0)
            {
                return;
            }
            // Each selected row's log is removed from m_Logs by reference, then the row itself is
            // removed.
            foreach (ListViewItem item in lvLog.SelectedItems)
            {
                m_Logs.Remove((InvestLogItem)item.Tag);
                lvLog.Items.Remove(item);
            }
            // One save follows all removals; an empty selection has already returned without
            // saving.
            SaveAndNotify();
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
            this.lvLog = new ListView();
            this.colTime = new ColumnHeader();
            this.colGoods = new ColumnHeader();
            this.colOperate = new ColumnHeader();
            this.colPrice = new ColumnHeader();
            this.colVolume = new ColumnHeader();
            this.colContent = new ColumnHeader();
            this.dtpTime = new DateTimePicker();
            this.txtExchange = new TextBox();
            this.txtCode = new TextBox();
            this.cboOperate = new ComboBox();
            this.txtPrice = new TextBox();
            this.txtVolume = new TextBox();
            this.txtContent = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.btnAdd = new Button();
            this.btnDelete = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            this.colTime.Text = "时间";
            this.colTime.Width = 110;
            this.colGoods.Text = "商品";
            this.colGoods.Width = 80;
            this.colOperate.Text = "操作";
            this.colOperate.Width = 50;
            this.colPrice.Text = "价格";
            this.colPrice.Width = 70;
            this.colVolume.Text = "数量";
            this.colVolume.Width = 70;
            this.colContent.Text = "内容";
            this.colContent.Width = 150;
            this.lvLog.Columns.AddRange(new ColumnHeader[] { this.colTime, this.colGoods, this.colOperate, this.colPrice, this.colVolume, this.colContent });
            this.lvLog.FullRowSelect = true;
            this.lvLog.Location = new Point(8, 8);
            this.lvLog.Name = "lvLog";
            this.lvLog.Size = new Size(540, 200);
            this.lvLog.View = View.Details;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(8, 220);
            this.label1.Text = "时间:";
            this.dtpTime.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dtpTime.Format = DateTimePickerFormat.Custom;
            this.dtpTime.Location = new Point(50, 216);
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.Size = new Size(140, 21);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(200, 220);
            this.label2.Text = "商品:";
            this.txtExchange.Location = new Point(240, 216);
            this.txtExchange.Name = "txtExchange";
            this.txtExchange.Size = new Size(40, 21);
            this.txtCode.Location = new Point(284, 216);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new Size(80, 21);
            this.cboOperate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboOperate.Items.AddRange(new object[] { "买入", "卖出" });
            this.cboOperate.Location = new Point(372, 216);
            this.cboOperate.Name = "cboOperate";
            this.cboOperate.Size = new Size(60, 20);
            this.label3.AutoSize = true;
            this.label3.Location = new Point(8, 248);
            this.label3.Text = "价格:";
            this.txtPrice.Location = new Point(50, 244);
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Size = new Size(80, 21);
            this.label4.AutoSize = true;
            this.label4.Location = new Point(140, 248);
            this.label4.Text = "数量:";
            this.txtVolume.Location = new Point(180, 244);
            this.txtVolume.Name = "txtVolume";
            this.txtVolume.Size = new Size(80, 21);
            this.label5.AutoSize = true;
            this.label5.Location = new Point(8, 276);
            this.label5.Text = "内容:";
            this.txtContent.Location = new Point(50, 272);
            this.txtContent.Name = "txtContent";
            this.txtContent.Size = new Size(382, 21);
            this.btnAdd.Location = new Point(440, 214);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(108, 23);
            this.btnAdd.Text = "添加";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.btnDelete.Location = new Point(440, 243);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(108, 23);
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(440, 272);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(108, 23);
            this.btnClose.Text = "关闭";
            this.CancelButton = this.btnClose;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(556, 304);
            this.Controls.AddRange(new Control[] { this.lvLog, this.label1, this.dtpTime, this.label2, this.txtExchange, this.txtCode,
                this.cboOperate, this.label3, this.txtPrice, this.label4, this.txtVolume, this.label5, this.txtContent,
                this.btnAdd, this.btnDelete, this.btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InvestLogFrom";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "投资日志";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
