/*
 * Lets the user edit the shared overlay list held in AddGoodsToViewManager.Goods. A code typed in
 * the text box is looked up in the goods table and appended to the list. The entry selected in the
 * list box is removed by its index. After each change the list box is rebuilt from the collection
 * and AddGoodsChange is raised, so the list box rows stay in the same order as the collection.
 * This form changes the shared collection directly and does not write it to disk.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.QuoteView
{
    /// <summary>
    /// 叠加品种管理: 按代码添加品种, 删除选中的品种; 每次改变后发出 AddGoodsChange
    /// </summary>
    public class AddGoodsManageForm : Form
    {
        private ListBox lstGoods;
        private TextBox txtCode;
        private Button btnAdd;
        private Button btnDelete;
        private Button btnClose;

        /// <summary>
        /// 叠加品种改变
        /// </summary>
        public event EventHandler AddGoodsChange;

        public AddGoodsManageForm()
        {
            this.lstGoods = new ListBox();
            this.txtCode = new TextBox();
            this.btnAdd = new Button();
            this.btnDelete = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            this.lstGoods.SetBounds(12, 12, 200, 160);
            // Without this, the list box would round its height down to whole rows instead of
            // keeping the 160 pixels set above.
            this.lstGoods.IntegralHeight = false;
            this.txtCode.SetBounds(218, 12, 100, 21);
            this.btnAdd.SetBounds(218, 39, 100, 23);
            this.btnAdd.Text = "添加";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.btnDelete.SetBounds(218, 68, 100, 23);
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.btnClose.SetBounds(218, 149, 100, 23);
            this.btnClose.Text = "关闭";
            this.btnClose.DialogResult = DialogResult.OK;
            // Enter in the code box adds the goods and Esc closes the form; btnClose's
            // DialogResult closes the form when it is shown with ShowDialog.
            this.AcceptButton = this.btnAdd;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(330, 184);
            this.Controls.Add(this.lstGoods);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "AddGoodsManageForm";
            this.Text = "叠加品种";
            this.ResumeLayout(false);
            // Fills the list box once at construction, so it opens showing the current overlay
            // goods.
            this.ShowGoods();
        }

        private void ShowGoods()
        {
            this.lstGoods.Items.Clear();
            foreach (QuoteGoods goods in AddGoodsToViewManager.Goods)
            {
                this.lstGoods.Items.Add(goods.GoodsCode + " " + goods.Name);
            }
        }

        /// <summary>
        /// The goods of the code (the first in code order when several exchanges list it).
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            string code = this.txtCode.Text.Trim();
            if (code.Length == 0)
            {
                return;
            }
            // Quotes in the typed code are doubled so they stay inside the filter's string
            // literal; for example, a'b becomes SecCode='a''b'.
            DataRow[] rows = QuoteCategoryManager.SelectGoodsRow("SecCode='" + code.Replace("'", "''") + "'", false);
            QuoteGoods goods = rows.Length > 0 ? QuoteCategoryManager.FindGoods(rows[0]["Exchange"].ToString(), rows[0]["SecCode"].ToString()) : null;
            if (goods == null)
            {
                MessageDialog.Show(this, "没有代码为 " + code + " 的品种.", "叠加品种");
                return;
            }
            // A code already overlaid is not added again and raises no change event, but the text
            // box is still cleared.
            if (!AddGoodsToViewManager.Goods.Contains(goods))
            {
                AddGoodsToViewManager.Goods.Add(goods);
                this.OnAddGoodsChange();
            }
            this.txtCode.Clear();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            int index = this.lstGoods.SelectedIndex;
            // -1 means nothing is selected. The list box index matches the collection index
            // because ShowGoods adds rows in collection order.
            if (index > -1)
            {
                AddGoodsToViewManager.Goods.RemoveAt(index);
                this.OnAddGoodsChange();
            }
        }

        private void OnAddGoodsChange()
        {
            // The list is refreshed before listeners run, so it already shows the new state when
            // they are called.
            this.ShowGoods();
            if (this.AddGoodsChange != null)
            {
                this.AddGoodsChange(this, EventArgs.Empty);
            }
        }
    }
}
