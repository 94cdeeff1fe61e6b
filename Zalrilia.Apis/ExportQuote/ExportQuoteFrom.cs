/*
 * A window that previews a DataTable in a read-only grid and, when the export button is clicked,
 * asks for a file name and writes the table as tab-separated UTF-8 text. The constructor builds
 * the layout in code and binds the grid directly to the table. Save reads the table's own rows, so
 * sorting in the grid does not change the file order. The close button is the cancel button, so
 * Esc triggers it.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Zalrilia.Apis.ExportQuote
{
    /// <summary>
    /// 数据导出: 预览要导出的数据, 保存为以制表符分隔的文本文件
    /// </summary>
    public class ExportQuoteFrom : Form
    {
        private DataGridView gridData;
        private Button btnSave;
        private Button btnClose;
        private readonly DataTable m_Data;

        public ExportQuoteFrom(string title, DataTable data)
        {
            this.m_Data = data;
            this.gridData = new DataGridView();
            this.btnSave = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            // Hides the blank new-row line the grid would otherwise show.
            this.gridData.AllowUserToAddRows = false;
            this.gridData.ReadOnly = true;
            this.gridData.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridData.SetBounds(12, 12, 560, 300);
            this.gridData.DataSource = data;
            this.btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSave.SetBounds(416, 322, 75, 23);
            this.btnSave.Text = "导出";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.SetBounds(497, 322, 75, 23);
            this.btnClose.Text = "关闭";
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(584, 357);
            this.Controls.AddRange(new Control[] { this.gridData, this.btnSave, this.btnClose });
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "数据导出 - " + title;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 保存为文本文件: 首行为列名, 每行一个品种, 以制表符分隔
        /// </summary>
        public void Save(string path)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < this.m_Data.Columns.Count; i++)
            {
                // A tab goes before every name except the first, e.g. columns A and B give "A\tB".
                sb.Append(i == 0 ? string.Empty : "\t").Append(this.m_Data.Columns[i].ColumnName);
            }
            sb.AppendLine();
            foreach (DataRow row in this.m_Data.Rows)
            {
                // Convert.ToString turns null and DBNull into empty text, e.g. row (1, DBNull)
                // gives "1\t".
                sb.AppendLine(string.Join("\t", Array.ConvertAll(row.ItemArray, v => Convert.ToString(v))));
            }
            // Replaces any existing file; Encoding.UTF8 also writes a byte order mark.
            File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "文本文件(*.txt)|*.txt|所有文件(*.*)|*.*";
                // The default file name comes from the table name, e.g. "商品数据.txt" for the goods
                // export.
                dialog.FileName = this.m_Data.TableName + ".txt";
                dialog.InitialDirectory = ExportQuoteManager.ExportDirectory;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.Save(dialog.FileName);
                }
            }
        }
    }
}
