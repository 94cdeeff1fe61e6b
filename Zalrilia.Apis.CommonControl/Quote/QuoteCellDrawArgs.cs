using System.Drawing;
using DevExpress.XtraGrid.Columns;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// One cell of a quote grid about to be drawn: its row handle, column, value, the text and
    /// colours it will be drawn with.
    /// </summary>
    public class QuoteCellDrawArgs
    {
        public QuoteCellDrawArgs(int rowHandle, GridColumn column, object cellValue, string displayText, Color foreColor, Rectangle bounds)
        {
            this.RowHandle = rowHandle;
            this.Column = column;
            this.CellValue = cellValue;
            this.DisplayText = displayText;
            this.ForeColor = foreColor;
            this.Bounds = bounds;
        }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }

        public object CellValue { get; private set; }

        public string DisplayText { get; set; }

        public Color ForeColor { get; set; }

        public Rectangle Bounds { get; private set; }
    }
}
