using System.ComponentModel;
using System.Drawing;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// Row data, graphics and bounds are read-only; Handled starts false like any HandledEventArgs.
    /// </summary>
    public class TextTableViewCustomDrawRowEventArgs : HandledEventArgs
    {
        private int m_RowIndex;
        public int RowIndex
        {
            get { return m_RowIndex; }
        }

        private TextTableViewRow m_Row;
        public TextTableViewRow Row
        {
            get { return m_Row; }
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

        public TextTableViewCustomDrawRowEventArgs(
            int rowIndex,
            TextTableViewRow row,
            Graphics graphics,
            RectangleF clipBound)
        {
            this.m_Row = row;
            this.m_RowIndex = rowIndex;
            this.m_ClipBound = clipBound;
            this.m_Graphics = graphics;
        }
    }
}
