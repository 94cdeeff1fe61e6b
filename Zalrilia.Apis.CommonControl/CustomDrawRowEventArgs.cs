/*
 * Carries what is needed to draw one cell of a row. Internal code builds it with a source index,
 * column, font, brush, string format, bounds and Graphics. Handlers either read these values or
 * call DrawText, which renders into ClipBounds with the same font, brush and format.
 */
using System;
using System.Drawing;

namespace Zalrilia.Apis.CommonControl
{
    [System.Diagnostics.DebuggerDisplay("[SourceIndex={SourceIndex}]")]
    public class CustomDrawRowEventArgs : EventArgs
    {
        private Rectangle m_Bounds;

        private int m_SourceIndex;

        private FlowListViewColumn m_Column;

        private Font m_Font;

        private SolidBrush m_Brush;

        private StringFormat m_StringFormat;

        private Graphics m_DrawHandle;

        public Rectangle ClipBounds
        {
            get { return m_Bounds; }
        }

        public int SourceIndex
        {
            get { return m_SourceIndex; }
        }

        public FlowListViewColumn Column
        {
            get { return m_Column; }
        }

        public Font Font
        {
            get { return m_Font; }
        }

        public Color ForeColor
        {
            get { return m_Brush.Color; }
            // Writes straight into the brush passed to the constructor, not a copy, so the next
            // DrawText and any other holder of that brush object use the new color.
            set
            {
                m_Brush.Color = value;
            }
        }

        public StringAlignment TextAlign
        {
            get { return m_StringFormat.Alignment; }
        }

        public Graphics Graphics
        {
            get { return m_DrawHandle; }
        }

        internal CustomDrawRowEventArgs(int sourceIndex, FlowListViewColumn column, Font font, SolidBrush brush, StringFormat stringFormat, Rectangle bounds, Graphics e)
        {
            m_SourceIndex = sourceIndex;
            m_Bounds = bounds;
            m_Column = column;
            m_Font = font;
            m_Brush = brush;
            m_StringFormat = stringFormat;
            m_DrawHandle = e;
        }

        /// <summary>
        /// Lays the text out inside ClipBounds using the stored format, so its alignment matches
        /// TextAlign.
        /// </summary>
        public void DrawText(string text)
        {
            m_DrawHandle.DrawString(text, m_Font, m_Brush, m_Bounds, m_StringFormat);
        }
    }
}
