using System;
using System.Collections.ObjectModel;
using System.Drawing;
using DevExpress.XtraGrid.Columns;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 报价字段: the columns a quote grid shows and the colours of their cells.
    /// </summary>
    public static class PriceSources
    {
        /// <summary>
        /// 名义品种代码前缀, from the nominal goods-group file.
        /// </summary>
        public static string NominalPrefix { get; set; }

        /// <summary>
        /// Up red, down green, unchanged white: the colours of a price against the previous close.
        /// </summary>
        private static readonly PriceColor Colors = new PriceColor(Color.WhiteSmoke, Color.Red, Color.Lime, Color.WhiteSmoke, Color.Yellow);

        /// <summary>
        /// Field names (QuoteGoods properties) and captions of the columns, in display order.
        /// </summary>
        private static readonly string[,] Fields = new string[,]
        {
            { "GoodsCode", "代码" }, { "Name", "名称" }, { "Last", "最新" }, { "Change", "涨跌" },
            { "ChangeRate", "涨幅%" }, { "Bid", "买入" }, { "Ask", "卖出" }, { "TotalVolume", "总量" },
            { "Open", "开盘" }, { "High", "最高" }, { "Low", "最低" }, { "Preclose", "昨收" }
        };

        /// <summary>
        /// Rebuilds the columns for a category.
        /// </summary>
        public static void CreateField(GridColumnCollection columns, QuoteCategory category)
        {
            columns.Clear();
            for (int i = 0; i < Fields.GetLength(0); i++)
            {
                GridColumn column = columns.AddVisible(Fields[i, 0], Fields[i, 1]);
                column.Width = i == 1 ? 90 : 70;
            }
        }

        /// <summary>
        /// Rebuilds the columns for a category in a saved layout (null for none): the saved columns
        /// first, in their order, width and visibility, then the others.
        /// </summary>
        public static void CreateField(GridColumnCollection columns, QuoteCategory category, Collection<QuoteCategoryDetail> details)
        {
            CreateField(columns, category);
            for (int i = details == null ? -1 : details.Count - 1; i >= 0; i--)
            {
                foreach (GridColumn column in columns)
                {
                    if (column.FieldName == details[i].FieldName)
                    {
                        column.Width = details[i].Width;
                        column.Visible = details[i].Visible;
                        columns.Remove(column);
                        columns.Insert(0, column);
                        break;
                    }
                }
            }
            int visibleIndex = 0;
            foreach (GridColumn column in columns)
            {
                column.VisibleIndex = column.Visible ? visibleIndex++ : -1;
            }
        }

        /// <summary>
        /// Colours a cell: prices against the previous close, changes by their sign, the name
        /// in the hot colour. A zero price is shown as "-".
        /// </summary>
        public static void CustomDrawCell(QuoteCategory category, QuoteGoods goods, CustomDrawCellEventArgs e)
        {
            string field = e.DrawArgs.Column.FieldName;
            switch (field)
            {
                case "Name":
                    e.DrawArgs.ForeColor = Colors.HotTrack;
                    break;
                case "Last":
                case "Bid":
                case "Ask":
                case "Open":
                case "High":
                case "Low":
                    decimal price = Convert.ToDecimal(e.DrawArgs.CellValue);
                    if (price == 0)
                    {
                        e.DrawArgs.DisplayText = "-";
                        e.DrawArgs.ForeColor = Colors.Normal;
                    }
                    else
                    {
                        e.DrawArgs.ForeColor = GetColor(price - goods.Preclose);
                    }
                    break;
                case "Change":
                case "ChangeRate":
                    e.DrawArgs.ForeColor = goods.Last == 0 ? Colors.Normal : GetColor(Convert.ToDecimal(e.DrawArgs.CellValue));
                    break;
                default:
                    break;
            }
        }

        private static Color GetColor(decimal change)
        {
            if (change > 0)
            {
                return Colors.Up;
            }
            return change < 0 ? Colors.Down : Colors.Sustained;
        }
    }
}
