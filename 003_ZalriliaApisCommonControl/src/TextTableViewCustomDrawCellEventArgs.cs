using System.ComponentModel;
using System.Drawing;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// Index, cell, graphics and bounds are fixed at construction and read-only; Handled comes from
    /// HandledEventArgs and starts false.
    /// </summary>
    public class TextTableViewCustomDrawCellEventArgs : HandledEventArgs
    {
        private int m_ColumnIndex;
        public int ColumnIndex
        {
            get { return m_ColumnIndex; }
        }

        private int m_RowIndex;
        public int RowIndex
        {
            get { return m_RowIndex; }
        }

        private TextTableViewCell m_Cell;
        public TextTableViewCell Cell
        {
            get { return m_Cell; }
        }

        private Graphics m_Graphics;
        public Graphics Graphics
        {
            get { return m_Graphics; }
        }

        private RectangleF m_ClipBound;
        public RectangleF ClipBound
        {
            get { return m_ClipBound; }
        }

        public TextTableViewCustomDrawCellEventArgs(
            int columnIndex, int rowIndex,
            TextTableViewCell cell,
            Graphics graphics,
            RectangleF clipBound)
        {
            this.m_ColumnIndex = columnIndex;
            this.m_RowIndex = rowIndex;
            this.m_Cell = cell;
            this.m_ClipBound = clipBound;
            this.m_Graphics = graphics;
        }
    }
}
