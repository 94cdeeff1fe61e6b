/*
 * Carries the column and row index, the cell, the Graphics surface and the clip rectangle to a
 * custom cell-drawing handler. All of these are set by the constructor and read-only afterwards.
 * Because it derives from HandledEventArgs, a handler can also set Handled, which the code raising
 * the event can read once the handler returns.
 */
using System.ComponentModel;
using System.Drawing;

namespace Zalrilia.Apis.CommonControl
{
    public class TextTableViewCustomDrawCellEventArgs : HandledEventArgs
    {
        #region Fields

        private int m_ColumnIndex;
        private int m_RowIndex;
        private TextTableViewCell m_Cell;
        private Graphics m_Graphics;
        private RectangleF m_ClipBound;

        #endregion

        #region Property

        public int ColumnIndex
        {
            get { return m_ColumnIndex; }
        }

        public int RowIndex
        {
            get { return m_RowIndex; }
        }

        public TextTableViewCell Cell
        {
            get { return m_Cell; }
        }

        public Graphics Graphics
        {
            get { return m_Graphics; }
        }

        public RectangleF ClipBound
        {
            get { return m_ClipBound; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Stores each argument as given with no checks, so a null cell or graphics reaches the
        /// handler unchanged.
        /// </summary>
        public TextTableViewCustomDrawCellEventArgs(int columnIndex, int rowIndex, TextTableViewCell cell, Graphics graphics, RectangleF clipBound)
        {
            m_ColumnIndex = columnIndex;
            m_RowIndex = rowIndex;
            m_Cell = cell;
            m_ClipBound = clipBound;
            m_Graphics = graphics;
        }

        #endregion
    }
}
