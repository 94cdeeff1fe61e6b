using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 键盘精灵
    /// </summary>
    public static class KeysWizard
    {
        private static readonly object syncObj = new object();

        /// <summary>
        /// 键盘精灵表的同步对象
        /// </summary>
        public static object SyncObj
        {
            get { return syncObj; }
        }

        /// <summary>
        /// 重建键盘精灵表(MemoryCacheType.KeysWizard): 商品表中每个商品一行, 可按代码、
        /// 选择码、拼音或名称找到它
        /// </summary>
        public static void RebuildIndicator()
        {
            DataTable goods;
            if (!Caches.MemoryData.TryGetValue(MemoryCacheType.AdvQuote, out goods))
            {
                return;
            }
            DataTable table = new DataTable("KeysWizard");
            table.Columns.Add("Type", typeof(int));
            foreach (string column in new string[] { "Value", "Value2", "ChooseCode", "Name", "Spell", "Remark" })
            {
                table.Columns.Add(column);
            }
            lock (goods.Rows.SyncRoot)
            {
                foreach (DataRow row in goods.Rows)
                {
                    table.Rows.Add((int)KeysWizardFilters.Goods, row["Exchange"], row["SecCode"], row["MarketCode"], row["Name"],
                        Zalrilia.Apis.Data.ConvertHelper.GetPinYinFromChsWord(row["Name"].ToString()), null);
                }
            }
            table.AcceptChanges();
            lock (SyncObj)
            {
                Caches.MemoryData[MemoryCacheType.KeysWizard] = table;
            }
        }

        /// <summary>
        /// 键盘精灵: 以按下的字符开始输入, 按代码、拼音或名称查找商品与自定义板块
        /// </summary>
        /// <param name="owner">所属窗体</param>
        /// <param name="e">打开精灵的按键</param>
        /// <param name="filters">查找范围</param>
        public static KeysWizardResult ShowDialog(IWin32Window owner, KeyPressEventArgs e, KeysWizardFilters filters)
        {
            KeysWizardResult result = new KeysWizardResult();
            using (Form form = new Form())
            {
                TextBox txtKey = new TextBox();
                ListBox lstResult = new ListBox();
                txtKey.Dock = DockStyle.Top;
                lstResult.Dock = DockStyle.Fill;
                lstResult.IntegralHeight = false;
                form.Controls.Add(lstResult);
                form.Controls.Add(txtKey);
                form.Text = "键盘精灵";
                form.ClientSize = new System.Drawing.Size(220, 260);
                form.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                form.ShowInTaskbar = false;
                form.StartPosition = FormStartPosition.CenterParent;
                form.KeyPreview = true;

                txtKey.TextChanged += delegate
                {
                    lstResult.Items.Clear();
                    foreach (KeysWizardResult item in Find(txtKey.Text, filters))
                    {
                        lstResult.Items.Add(new KeysWizardItem(item));
                    }
                    if (lstResult.Items.Count > 0)
                    {
                        lstResult.SelectedIndex = 0;
                    }
                };
                EventHandler choose = delegate
                {
                    KeysWizardItem item = lstResult.SelectedItem as KeysWizardItem;
                    if (item != null)
                    {
                        result = item.Result;
                        form.DialogResult = DialogResult.OK;
                    }
                };
                lstResult.DoubleClick += choose;
                form.KeyDown += delegate(object sender, KeyEventArgs k)
                {
                    switch (k.KeyCode)
                    {
                        case Keys.Enter:
                            choose(sender, k);
                            k.Handled = true;
                            break;
                        case Keys.Escape:
                            form.DialogResult = DialogResult.Cancel;
                            k.Handled = true;
                            break;
                        case Keys.Down:
                        case Keys.Up:
                            int index = lstResult.SelectedIndex + (k.KeyCode == Keys.Down ? 1 : -1);
                            if (index >= 0 && index < lstResult.Items.Count)
                            {
                                lstResult.SelectedIndex = index;
                            }
                            k.Handled = true;
                            break;
                    }
                };

                txtKey.Text = e.KeyChar.ToString();
                txtKey.SelectionStart = txtKey.Text.Length;
                form.ShowDialog(owner);
            }
            return result;
        }

        /// <summary>
        /// Goods match on the start of the code, the choose code, the pinyin or the name in the
        /// keys wizard table; custom plates on the start of their code or name.
        /// </summary>
        internal static List<KeysWizardResult> Find(string key, KeysWizardFilters filters)
        {
            List<KeysWizardResult> found = new List<KeysWizardResult>();
            if (string.IsNullOrEmpty(key))
            {
                return found;
            }
            if ((filters & KeysWizardFilters.Goods) == KeysWizardFilters.Goods
                && Caches.MemoryData.ContainsKey(MemoryCacheType.KeysWizard))
            {
                string like = EscapeLike(key);
                DataTable table = Caches.MemoryData[MemoryCacheType.KeysWizard];
                lock (SyncObj)
                {
                    DataRow[] rows = table.Select("Type=" + (int)KeysWizardFilters.Goods
                        + " And (Value2 Like '" + like + "%' Or ChooseCode Like '" + like + "%' Or Spell Like '" + like + "%' Or Name Like '" + like + "%')");
                    foreach (DataRow row in rows)
                    {
                        found.Add(new KeysWizardResult(KeysWizardFilters.Goods, row["Value"].ToString(), row["Value2"].ToString(), row["Name"].ToString()));
                    }
                }
            }
            if ((filters & KeysWizardFilters.QuotePannel) == KeysWizardFilters.QuotePannel && QuoteCategoryManager.CustomPlate != null)
            {
                foreach (Plate plate in QuoteCategoryManager.CustomPlate)
                {
                    if (plate.Code.StartsWith(key, StringComparison.OrdinalIgnoreCase) || plate.Name.StartsWith(key, StringComparison.OrdinalIgnoreCase))
                    {
                        found.Add(new KeysWizardResult(KeysWizardFilters.QuotePannel, plate.Code, null, plate.Name));
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Quotes are doubled and the LIKE wildcards bracketed, so typed text matches literally.
        /// </summary>
        private static string EscapeLike(string text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in text)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                {
                    sb.Append('[').Append(c).Append(']');
                }
                else if (c == '\'')
                {
                    sb.Append("''");
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 列表中的一项
        /// </summary>
        private class KeysWizardItem
        {
            internal readonly KeysWizardResult Result;

            internal KeysWizardItem(KeysWizardResult result)
            {
                this.Result = result;
            }

            public override string ToString()
            {
                return (this.Result.Type == KeysWizardFilters.Goods ? this.Result.Value2 : this.Result.Value) + " " + this.Result.Name;
            }
        }
    }
}
