using System.ComponentModel;
using System.Data;
using DevExpress.XtraGrid.Columns;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.ExportQuote
{
    /// <summary>
    /// 数据导出管理
    /// </summary>
    public static class ExportQuoteManager
    {
        /// <summary>
        /// 导出行情列表: 可显示品种的可见列, 按列的显示次序
        /// </summary>
        /// <param name="goods">可显示品种</param>
        /// <param name="columns">列表的列</param>
        /// <param name="title">列表标题</param>
        public static ExportQuoteFrom OpenQuoteListExport(GoodsKeyedCollection goods, GridColumnCollection columns, string title)
        {
            GridColumn[] visible = new GridColumn[columns.Count];
            int count = 0;
            foreach (GridColumn column in columns)
            {
                if (column.Visible && column.VisibleIndex > -1 && column.VisibleIndex < visible.Length)
                {
                    visible[column.VisibleIndex] = column;
                    count++;
                }
            }

            DataTable table = new DataTable(title);
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(QuoteGoods));
            for (int i = 0; i < count; i++)
            {
                table.Columns.Add(string.IsNullOrEmpty(visible[i].Caption) ? visible[i].FieldName : visible[i].Caption);
            }
            foreach (QuoteGoods item in goods)
            {
                object[] values = new object[count];
                for (int i = 0; i < count; i++)
                {
                    PropertyDescriptor property = properties.Find(visible[i].FieldName, false);
                    values[i] = property == null ? null : property.GetValue(item);
                }
                table.Rows.Add(values);
            }
            return new ExportQuoteFrom(title, table);
        }
    }
}
