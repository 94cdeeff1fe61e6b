/*
 * A dialog for editing the ordered list of quote category entries. On Load it builds a tree from
 * the valid market-detail rows and fills the right-hand list from
 * CategoryMenuManager.lstCategoryMenuData. Add turns the selected tree node into a list entry. The
 * entry carries a row-filter expression from GetSortFilter and child entries for every longer code
 * that begins with its code. Delete, move up and move down change the list, and Resume reloads the
 * defaults. OK writes the list back to the manager and rebuilds its tabs and menus.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.CommonControl.Quote;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// Carries a row-filter expression and a display caption together.
    /// </summary>
    public class SortBoardFilterEventArgs : EventArgs
    {
        public string RowFilter;
        public string Caption = "";
        public SortBoardFilterEventArgs(string filter, string caption)
        {
            this.RowFilter = filter;
            this.Caption = caption;
        }
    }

    public class SetQuoteNavigateForm : Form
    {
        #region Initialize
        private System.ComponentModel.IContainer components;

        private TreeView tvCollect;
        private ListBox lstResult;
        private Button button1;
        private Button btnAdd;
        private Button btnDelete;
        private Button btnMoveUp;
        private Button btnMoveDown;
        private Button btnOK;
        private Button btnCancel;
        private Button btnResume;


        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
            this.tvCollect = new System.Windows.Forms.TreeView();
            this.lstResult = new System.Windows.Forms.ListBox();
            this.button1 = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnMoveUp = new System.Windows.Forms.Button();
            this.btnMoveDown = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnResume = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tvCollect
            // 
            this.tvCollect.Location = new System.Drawing.Point(12, 12);
            this.tvCollect.Name = "tvCollect";
            this.tvCollect.Size = new System.Drawing.Size(160, 304);
            this.tvCollect.TabIndex = 0;
            // 
            // lstResult
            // 
            this.lstResult.FormattingEnabled = true;
            this.lstResult.ItemHeight = 12;
            this.lstResult.Location = new System.Drawing.Point(260, 12);
            this.lstResult.Name = "lstResult";
            this.lstResult.Size = new System.Drawing.Size(160, 304);
            this.lstResult.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(179, 44);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "添加 >";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(179, 44);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "添加 >";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(179, 90);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "< 删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.Location = new System.Drawing.Point(179, 216);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(75, 23);
            this.btnMoveUp.TabIndex = 4;
            this.btnMoveUp.Text = "上移";
            this.btnMoveUp.UseVisualStyleBackColor = true;
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.Location = new System.Drawing.Point(179, 260);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(75, 23);
            this.btnMoveDown.TabIndex = 5;
            this.btnMoveDown.Text = "下移";
            this.btnMoveDown.UseVisualStyleBackColor = true;
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(260, 333);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(345, 333);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnResume
            // 
            this.btnResume.Location = new System.Drawing.Point(97, 333);
            this.btnResume.Name = "btnResume";
            this.btnResume.Size = new System.Drawing.Size(75, 23);
            this.btnResume.TabIndex = 8;
            this.btnResume.Text = "恢复默认";
            this.btnResume.UseVisualStyleBackColor = true;
            this.btnResume.Click += new System.EventHandler(this.btnResume_Click);
            // 
            // SetQuoteNavigateForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(432, 366);
            this.Controls.Add(this.btnResume);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnMoveDown);
            this.Controls.Add(this.btnMoveUp);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.lstResult);
            this.Controls.Add(this.tvCollect);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetQuoteNavigateForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "设置行情分类栏";
            this.Load += new System.EventHandler(this.SetQuoteNavigateForm_Load);
            this.ResumeLayout(false);

        }
        #endregion

        public SetQuoteNavigateForm()
        {
            InitializeComponent();
        }

        private void SetQuoteNavigateForm_Load(object sender, EventArgs e)
        {
            TreeNode tnNode = null;
            TreeNode tnSubNode = null;
            // If there is no market-detail table, the tree stays empty, but the right-hand list is
            // still filled below.
            if (CategoryMenuManager.dtMarketDetail != null)
            {
                string MODECODE = "";
                string MODENAME = "";
                DataRow[] drRows = CategoryMenuManager.dtMarketDetail.Select("isvalid='1'");
                foreach (DataRow dr in drRows)
                {
                    MODECODE = dr["modecode"].ToString();
                    MODENAME = dr["modename"].ToString();
                    if (MODECODE != "")
                    {
                        // Codes of three or fewer characters become top-level nodes. A longer code
                        // is attached to the most recent top-level node by row order, not by
                        // prefix: for rows "101" then "20105", "20105" becomes a child of "101".
                        if (MODECODE.Length <= 3)
                        {
                            // When a new top-level node starts, the previous one is dropped if it
                            // got no children. The last top-level node is never checked, so it
                            // stays even if it is empty.
                            if (tnNode != null && tnNode.Nodes.Count < 1)
                            {
                                tnNode.Remove();
                            }
                            tnNode = new TreeNode();
                            tnNode.Text = MODENAME;
                            tnNode.Tag = MODECODE;
                            tvCollect.Nodes.Add(tnNode);
                        }
                        else
                        {
                            // Longer codes that come before any top-level code are skipped.
                            if (tnNode != null)
                            {
                                tnSubNode = new TreeNode();
                                tnSubNode.Text = MODENAME;
                                tnSubNode.Tag = MODECODE;
                                tnNode.Nodes.Add(tnSubNode);
                            }
                        }
                    }
                }
            }

            SetDefaultResultList();
        }

        /// <summary>
        /// 设置默认右侧自定义列表
        /// </summary>
        private void SetDefaultResultList()
        {
            ComboBoxItem tmpItem = null;
            // If the stored list is empty, lstResult is left as it is, not cleared.
            if (CategoryMenuManager.lstCategoryMenuData.Count > 0)
            {
                lstResult.Items.Clear();
                foreach (CategoryMenuData data in CategoryMenuManager.lstCategoryMenuData)
                {
                    tmpItem = new ComboBoxItem();
                    tmpItem.Text = data.strModeName.ToString();
                    tmpItem.Value = data.strSortFiler.ToString();
                    tmpItem.Key = data.strModeCode.ToString();
                    tmpItem.lstSubCateMenuData = data.lstSubCateMenuData;
                    tmpItem.Visible = data.Visible;
                    tmpItem.strSortFiler = data.strSortFiler;
                    lstResult.Items.Add(tmpItem);
                }
            }
        }

        /// <summary>
        /// 判断当前节点是否有市场限制
        /// </summary>
        /// <param name="sort"></param>
        /// <returns>true 有限制 false: 没有限制</returns>
        private bool IsNodeHaveLimit(string sort)
        {
            // Returns true only for an empty string. Any other value, with commas or without,
            // returns false.
            if (sort == "") return true;
            string[] sorts = sort.Split(new char[] {','});
            foreach (string s in sorts)
            {
            }
            return false;

        }
        
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {

            if (tvCollect.SelectedNode != null)
            {
                string key = tvCollect.SelectedNode.Tag.ToString();
                ComboBoxItem item;
                // The Key of every entry is compared with the node's Tag. If it matches, a message
                // is shown and nothing is added.
                foreach (Object o in lstResult.Items)
                {
                    item = o as ComboBoxItem;
                    if (item.Key == key)
                    {
                        MessageBox.Show("已添加 \"" + item.Text + "\"", "提示");
                        return;
                    }
                }

                // Only a row that is marked valid and has this exact code is used. If there is no
                // such row, the click adds nothing.
                DataRow[] rows = CategoryMenuManager.dtMarketDetail.Select("modecode='" + key + "'  And isvalid='1'");
                if (rows.Length > 0)
                {                   

                    ComboBoxItem tmpItem = new ComboBoxItem();
                    tmpItem.Text = rows[0]["modename"].ToString();
                    // Value and strSortFiler get the same filter text. strSortFiler is the field
                    // that OK copies into the stored menu data.
                    tmpItem.Value = GetSortFilter(rows[0]["exchange"].ToString(), rows[0]["sort"].ToString(), rows[0]["indexcode"].ToString(), rows[0]["sort2"].ToString());
                    tmpItem.Key = rows[0]["modecode"].ToString();
                    tmpItem.strSortFiler = GetSortFilter(rows[0]["exchange"].ToString(), rows[0]["sort"].ToString(), rows[0]["indexcode"].ToString(), rows[0]["sort2"].ToString());
                    lstResult.Items.Add(tmpItem);

                    // Child entries are the valid rows whose code begins with this code, other
                    // than the code itself. Selecting "101" matches "10101" and "1012". If none
                    // match, lstSubCateMenuData stays null.
                    DataRow[] rowss = CategoryMenuManager.dtMarketDetail.Select("modecode like '" + rows[0]["modecode"].ToString() + "%' and modecode <> '" + rows[0]["modecode"].ToString() + "' and  isvalid='1'");
                    if (rowss.Length > 0)
                    {
                        tmpItem.lstSubCateMenuData = new Collection<CategoryMenuData>();
                        CategoryMenuData cdata;
                        foreach (DataRow dr in rowss)
                        {
                            cdata = new CategoryMenuData();
                            cdata.strModeCode = dr["modecode"].ToString();
                            cdata.strModeName = dr["modename"].ToString();
                            cdata.strSortFiler = GetSortFilter(dr["exchange"].ToString(), dr["sort"].ToString(), dr["indexcode"].ToString(), dr["sort2"].ToString());
                            tmpItem.lstSubCateMenuData.Add(cdata);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a DataTable row-filter expression. A non-empty indexcode wins and all other
        /// arguments are ignored, including sort2. With no exchange, sort "A,B" gives " Sort='A' Or
        /// Sort='B' ". With exchange "1,2" and sort "A", every exchange is paired with every sort:
        /// " ( Exchange='1' And Sort='A' )  Or ( Exchange='2' And Sort='A' )  ".
        /// </summary>
        internal static string GetSortFilter(string exchange, string sort, string indexcode, string sort2)
        {
            if (indexcode != "")
            {
                return "IndexCode='" + indexcode + "'";
            }
            string value = "";
            if (String.IsNullOrEmpty(exchange))
            {
                string[] sorts = sort.Split(new char[] { ',' });
                foreach (string tp in sorts)
                {
                    value = value + " Sort='" + tp + "' Or";
                }
                if (value.Length > 2)
                {
                    // Each term ends in "Or", so the last two characters are cut off to remove the
                    // trailing "Or".
                    value = value.Remove(value.Length - 2, 2);
                }
            }
            else
            {
                string[] exchanges = exchange.Split(new char[] { ',' });
                foreach (string str in exchanges)
                {
                    string[] sorts = sort.Split(new char[] { ',' });
                        foreach (string tp in sorts)
                        {
                            value = value
                                + " ( Exchange='"
                                + str
                                +"' And Sort='"
                                + tp 
                                + "' )  Or";
                        }
                }
                if (value.Length > 2)
                {
                    value = value.Remove(value.Length - 2, 2);
                }
            }

            if (!String.IsNullOrEmpty(sort2))
            {
                // sort2 is joined with And around the whole Or-group, for example " ( " + "
                // Sort='A' " + " ) And Sort2='x'".
                value = " ( " + value + " ) And Sort2='" + sort2 + "'";
            }
            return value ;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lstResult.SelectedItem != null)
            {
                lstResult.Items.Remove(lstResult.SelectedItem);
            }
        }

        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            if (lstResult.SelectedItem != null)
            {
                int index = lstResult.Items.IndexOf(lstResult.SelectedItem);

                // A new copy is inserted so that Remove(item) finds the original object and not
                // the entry just inserted. The copy shares the original's sub-list collection.
                // From index 2, the copy goes in at 1 and the original, now at 3, is removed. At
                // index 0 the copy goes in at 0, so the entry stays at the top.
                ComboBoxItem item = lstResult.SelectedItem as ComboBoxItem;

                ComboBoxItem tmpItem = new ComboBoxItem();
                tmpItem.Text = item.Text;
                tmpItem.Key = item.Key;
                tmpItem.Value = item.Value;
                tmpItem.strSortFiler = item.strSortFiler;
                tmpItem.lstSubCateMenuData = item.lstSubCateMenuData;
                tmpItem.Visible = item.Visible;
                int idy = index - 1;
                if (idy < 0) idy = 0;
                lstResult.Items.Insert(idy, tmpItem);
                lstResult.Items.Remove(item);
                lstResult.SelectedItem = tmpItem;
            }
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            if (lstResult.SelectedItem != null)
            {
                int index = lstResult.Items.IndexOf(lstResult.SelectedItem);

                ComboBoxItem item = lstResult.SelectedItem as ComboBoxItem;

                ComboBoxItem tmpItem = new ComboBoxItem();
                tmpItem.Text = item.Text;
                tmpItem.Key = item.Key;
                tmpItem.Value = item.Value;
                tmpItem.strSortFiler = item.strSortFiler;
                tmpItem.lstSubCateMenuData = item.lstSubCateMenuData;
                tmpItem.Visible = item.Visible;
                // The original still holds its slot during the insert, so index + 2 becomes index
                // + 1 once it is removed. With four entries and index 1, the copy goes in at 3 and
                // ends at 2. At the last index the value is clamped to Count, so the entry stays
                // last.
                int idy = index + 2;
                if (idy >= lstResult.Items.Count) idy = lstResult.Items.Count;
                lstResult.Items.Insert(idy, tmpItem);
                lstResult.Items.Remove(lstResult.SelectedItem);
                lstResult.SelectedItem = tmpItem;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With an empty list, OK does nothing: the dialog stays open and the stored menu is
            // unchanged.
            if (lstResult.Items.Count == 0)
            {
                return;
            }
            // The stored list is replaced as a whole, in list order. Each entry keeps the same
            // sub-list collection object and its Visible flag.
            CategoryMenuManager.lstCategoryMenuData.Clear();
            CategoryMenuData cData = null;
            for (int i = 0; i < lstResult.Items.Count; i++)
            {
                cData = new CategoryMenuData();
                ComboBoxItem item = lstResult.Items[i] as ComboBoxItem;
                cData.strModeName = item.Text.ToString();
                cData.strModeCode = item.Key.ToString();
                cData.lstSubCateMenuData = item.lstSubCateMenuData;
                cData.strSortFiler = item.strSortFiler;
                cData.Visible = item.Visible;
                CategoryMenuManager.lstCategoryMenuData.Add(cData);
            }

            // Setting DialogResult closes the form when it was shown as a modal dialog.
            CategoryMenuManager.RebuildCustomTabAndMenu();
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 恢复默认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnResume_Click(object sender, EventArgs e)
        {
            ComboBoxItem tmpItem = null;
            // Defaults replace the list only if any exist. They reach the manager only when OK is
            // pressed.
            if (CategoryMenuManager.lstDefultMenuData.Count > 0)
            {
                lstResult.Items.Clear();
                foreach (CategoryMenuData data in CategoryMenuManager.lstDefultMenuData)
                {
                    tmpItem = new ComboBoxItem();
                    tmpItem.Text = data.strModeName.ToString();
                    tmpItem.Value = data.strSortFiler.ToString();
                    tmpItem.Key = data.strModeCode.ToString();
                    tmpItem.lstSubCateMenuData = data.lstSubCateMenuData;
                    tmpItem.Visible = data.Visible;
                    tmpItem.strSortFiler = data.strSortFiler;
                    lstResult.Items.Add(tmpItem);
                }
            }
        }  

        /// <summary>
        /// A list entry: ToString returns Text, so the ListBox shows the name, and Key holds the
        /// mode code used in the duplicate check when adding.
        /// </summary>
        public class ComboBoxItem
        {
            private string _text;
            private string _value;
            private string _key;

            public Collection<CategoryMenuData> lstSubCateMenuData;
            public string strSortFiler;

            /// <summary>
            /// Defaults to true, so entries made by Add are visible.
            /// </summary>
            private bool m_Visible = true;

            public bool Visible
            {
                get { return m_Visible; }
                set { m_Visible = value; }
            }
            public string Text
            {
                get { return _text; }
                set { _text = value; }
            }
            public string Value
            {
                get { return _value; }
                set { _value = value; }
            }
            public string Key
            {
                get { return _key; }
                set { _key = value; }
            }
            public override string ToString()
            {
                return _text;
            }
        }
}}
