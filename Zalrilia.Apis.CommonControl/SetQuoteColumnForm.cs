/*
 * Dialog for choosing, ordering and sizing quote list columns. The constructor copies each
 * incoming detail into m_Details and lists the field names with their Visible state. m_Details and
 * the list box items stay in the same order, index for index, and every handler relies on that.
 * Selecting a row loads its width into the spinner, a spinner change writes back to the selected
 * detail, and the move buttons reorder both lists together.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 设置列表抬头: 勾选要显示的列, 调整列的次序与宽度
    /// </summary>
    public class SetQuoteColumnForm : Form
    {
        private CheckedListBox lstColumns;
        private NumericUpDown numWidth;
        private Label lblWidth;
        private Button btnMoveUp;
        private Button btnMoveDown;
        private Button btnOK;
        private Button btnCancel;
        private readonly Collection<QuoteCategoryDetail> m_Details;

        /// <param name="category">列表的品种类别</param>
        /// <param name="details">当前的列, 按显示次序</param>
        public SetQuoteColumnForm(QuoteCategory category, Collection<QuoteCategoryDetail> details)
        {
            // The dialog edits copies, so Cancel leaves the caller's columns as they were.
            this.m_Details = new Collection<QuoteCategoryDetail>();
            foreach (QuoteCategoryDetail detail in details)
            {
                this.m_Details.Add(new QuoteCategoryDetail(detail.FieldName, detail.Width, detail.Visible));
            }
            this.InitializeComponent();
            foreach (QuoteCategoryDetail detail in this.m_Details)
            {
                this.lstColumns.Items.Add(detail.FieldName, detail.Visible);
            }
        }

        /// <summary>
        /// 确认后的列, 按显示次序
        /// </summary>
        public Collection<QuoteCategoryDetail> NotarizeList
        {
            // Check marks live only in the list box until this runs, so reading the property
            // copies them into Visible. It returns the dialog's own copies whatever DialogResult
            // is.
            get
            {
                for (int i = 0; i < this.m_Details.Count; i++)
                {
                    this.m_Details[i].Visible = this.lstColumns.GetItemChecked(i);
                }
                return this.m_Details;
            }
        }

        private void InitializeComponent()
        {
            this.lstColumns = new CheckedListBox();
            this.numWidth = new NumericUpDown();
            this.lblWidth = new Label();
            this.btnMoveUp = new Button();
            this.btnMoveDown = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.numWidth)).BeginInit();
            this.SuspendLayout();
            this.lstColumns.CheckOnClick = true;
            this.lstColumns.Location = new System.Drawing.Point(12, 12);
            this.lstColumns.Size = new System.Drawing.Size(200, 260);
            this.lstColumns.SelectedIndexChanged += new EventHandler(this.lstColumns_SelectedIndexChanged);
            this.btnMoveUp.Location = new System.Drawing.Point(224, 12);
            this.btnMoveUp.Size = new System.Drawing.Size(75, 23);
            this.btnMoveUp.Text = "上移";
            this.btnMoveUp.Click += new EventHandler(this.btnMoveUp_Click);
            this.btnMoveDown.Location = new System.Drawing.Point(224, 41);
            this.btnMoveDown.Size = new System.Drawing.Size(75, 23);
            this.btnMoveDown.Text = "下移";
            this.btnMoveDown.Click += new EventHandler(this.btnMoveDown_Click);
            this.lblWidth.Location = new System.Drawing.Point(224, 80);
            this.lblWidth.Size = new System.Drawing.Size(75, 16);
            this.lblWidth.Text = "宽度";
            this.numWidth.Location = new System.Drawing.Point(224, 99);
            this.numWidth.Size = new System.Drawing.Size(75, 21);
            this.numWidth.Maximum = 500;
            this.numWidth.ValueChanged += new EventHandler(this.numWidth_ValueChanged);
            this.btnOK.Location = new System.Drawing.Point(224, 220);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "确定";
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnCancel.Location = new System.Drawing.Point(224, 249);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(311, 284);
            this.Controls.AddRange(new Control[] { this.lstColumns, this.btnMoveUp, this.btnMoveDown, this.lblWidth, this.numWidth, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "设置列表抬头";
            ((System.ComponentModel.ISupportInitialize)(this.numWidth)).EndInit();
            this.ResumeLayout(false);
        }

        private void lstColumns_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lstColumns.SelectedIndex > -1)
            {
                // Clamped to the spinner range 0..500, because setting Value outside that range
                // throws. A width of 650 shows as 500, and the ValueChanged that follows can write
                // 500 back into the detail.
                this.numWidth.Value = Math.Min(this.numWidth.Maximum, Math.Max(0, this.m_Details[this.lstColumns.SelectedIndex].Width));
            }
        }

        private void numWidth_ValueChanged(object sender, EventArgs e)
        {
            if (this.lstColumns.SelectedIndex > -1)
            {
                this.m_Details[this.lstColumns.SelectedIndex].Width = (int)this.numWidth.Value;
            }
        }

        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            this.MoveSelected(-1);
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            this.MoveSelected(1);
        }

        /// <summary>
        /// Moves the selected column one place, keeping its check state; the ends stay put.
        /// </summary>
        private void MoveSelected(int step)
        {
            int index = this.lstColumns.SelectedIndex;
            int target = index + step;
            // No selection, or a move past either end, does nothing. For example, index 0 with
            // step -1 gives target -1.
            if (index < 0 || target < 0 || target >= this.m_Details.Count)
            {
                return;
            }
            // Check marks are saved first, because removing and reinserting the item drops its
            // mark and SetItemChecked below reads detail.Visible.
            for (int i = 0; i < this.m_Details.Count; i++)
            {
                this.m_Details[i].Visible = this.lstColumns.GetItemChecked(i);
            }
            QuoteCategoryDetail detail = this.m_Details[index];
            this.m_Details.RemoveAt(index);
            this.m_Details.Insert(target, detail);
            this.lstColumns.Items.RemoveAt(index);
            this.lstColumns.Items.Insert(target, detail.FieldName);
            this.lstColumns.SetItemChecked(target, detail.Visible);
            // Reselecting keeps the moved column selected for repeated moves and reloads its width
            // through SelectedIndexChanged.
            this.lstColumns.SelectedIndex = target;
        }
    }
}
