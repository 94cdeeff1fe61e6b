/*
 * Builds the DataTables handed to ExportQuoteFrom: a copy of the cached goods table, the trade
 * details and price volumes of one instrument, and a snapshot of a quote grid's visible columns.
 * Each method only creates the form and leaves showing it to the caller. Init sets
 * ExportDirectory, which the form uses as the save dialog's starting folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using DevExpress.XtraGrid.Columns;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.ExportQuote
{
    /// <summary>
    /// 数据导出管理
    /// </summary>
    public static class ExportQuoteManager
    {
        /// <summary>
        /// 导出文件的默认目录
        /// </summary>
        public static string ExportDirectory { get; private set; }

        public static void Init()
        {
            ExportDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        }

        /// <summary>
        /// 导出商品数据: the goods table, ordered by exchange and code
        /// </summary>
        public static ExportQuoteFrom OpenExportData()
        {
            DataTable table = new DataTable("商品数据");
            // An empty filter with this sort returns all rows ordered by exchange, then code; with
            // no rows the table has no columns.
            DataRow[] rows = Caches.Select(MemoryCacheType.GoodsTbl, string.Empty, "Exchange asc, SecCode asc");
            if (rows != null && rows.Length > 0)
            {
                foreach (DataColumn column in rows[0].Table.Columns)
                {
                    table.Columns.Add(column.ColumnName);
                }
                foreach (DataRow row in rows)
                {
                    table.Rows.Add(row.ItemArray);
                }
            }
            return new ExportQuoteFrom(table.TableName, table);
        }

        /// <summary>
        /// 导出成交明细
        /// </summary>
        public static ExportQuoteFrom OpenGoodsChangeDetail(List<GoodsChangeDetail> details, QuoteGoods goods)
        {
            // E.g. name "ABC" and code "123" give "ABC123成交明细", also used as the default file
            // name.
            string title = goods.Name + goods.GoodsCode + "成交明细";
            DataTable table = new DataTable(title);
            table.Columns.Add("时间");
            table.Columns.Add("价格");
            table.Columns.Add("成交量");
            foreach (GoodsChangeDetail detail in details)
            {
                // "F" plus the decimal places, e.g. 2 gives "F2", so 12.5 becomes "12.50"; times
                // use 24-hour format.
                table.Rows.Add(detail.Time.ToString("HH:mm:ss"), detail.Price.ToString("F" + goods.DecimalPlaces), detail.Volume);
            }
            return new ExportQuoteFrom(title, table);
        }

        /// <summary>
        /// 导出分价表
        /// </summary>
        public static ExportQuoteFrom OpenPriceVolum(PriceVolumeRate priceVolume, QuoteGoods goods)
        {
            string title = goods.Name + goods.GoodsCode + "分价表";
            DataTable table = new DataTable(title);
            table.Columns.Add("价格");
            table.Columns.Add("成交量");
            table.Columns.Add("比例(%)");
            foreach (KeyValuePair<decimal, long> item in priceVolume.Volumes)
            {
                // The rate is scaled to percent with two decimals, e.g. 0.1234 becomes "12.34".
                table.Rows.Add(item.Key.ToString("F" + goods.DecimalPlaces), item.Value, (priceVolume.GetRate(item.Key) * 100).ToString("F2"));
            }
            return new ExportQuoteFrom(title, table);
        }

        /// <summary>
        /// 导出行情列表: 可显示品种的可见列, 按列的显示次序
        /// </summary>
        /// <param name="goods">可显示品种</param>
        /// <param name="columns">列表的列</param>
        /// <param name="title">列表标题</param>
        public static ExportQuoteFrom OpenQuoteListExport(GoodsKeyedCollection goods, GridColumnCollection columns, string title)
        {
            // Slot i receives the column shown at position i, so export order follows the display
            // rather than the collection; count tallies filled slots.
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
            // Each field name is looked up by exact case on QuoteGoods; a field with no matching
            // property yields an empty cell.
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(QuoteGoods));
            for (int i = 0; i < count; i++)
            {
                // The caption falls back to the field name; two equal headers would make Add throw
                // DuplicateNameException.
                table.Columns.Add(string.IsNullOrEmpty(visible[i].Caption) ? visible[i].FieldName : visible[i].Caption);
            }
            // Values are read once here, so the export is a snapshot.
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
