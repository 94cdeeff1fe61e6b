/*
 * Passes the row index, the TextTableViewRow, the Graphics surface and the clip rectangle to a
 * custom row-drawing handler. Every value is fixed at construction, and the inherited Handled flag
 * is the only one a handler can change.
 */
using System.ComponentModel;
using System.Drawing;

namespace Zalrilia.Apis.CommonControl
{
    public class TextTableViewCustomDrawRowEventArgs : HandledEventArgs
    {
        #region Fields

        private int m_RowIndex;
        private TextTableViewRow m_Row;
        private Graphics m_Graphics;
        private RectangleF m_ClipBound;

        #endregion

        #region Property

        public int RowIndex
        {
            get { return m_RowIndex; }
        }

        public TextTableViewRow Row
        {
            get { return m_Row; }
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
        /// Stores the arguments unchecked, so a null row or graphics is passed on as is.
        /// </summary>
        public TextTableViewCustomDrawRowEventArgs(int rowIndex, TextTableViewRow row, Graphics graphics, RectangleF clipBound)
        {
            m_Row = row;
            m_RowIndex = rowIndex;
            m_ClipBound = clipBound;
            m_Graphics = graphics;
        }

        #endregion
    }
}
