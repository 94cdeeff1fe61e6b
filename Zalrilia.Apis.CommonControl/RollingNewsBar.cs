/*
 * Scrolls news titles leftward across a control and reports which title was clicked. A 50 ms timer
 * lowers offset by 2 pixels per tick and repaints. Each paint measures every title plus a 40-pixel
 * gap, lays the titles out from the right edge shifted by offset, and records each title's
 * rectangle in titles. A click is tested against the rectangles from the last paint, so it matches
 * what is on screen. Hovering pauses the scroll, and leaving resumes it when there is news.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 滚动新闻条: the news titles run from right to left; a click on a title raises NewsClick.
    /// </summary>
    public class RollingNewsBar : Control
    {
        /// <summary>
        /// Pixels added after each measured title, so consecutive titles are kept apart.
        /// </summary>
        private const int Space = 40;
        private readonly Collection<QuoteNewsLine> m_News = new Collection<QuoteNewsLine>();
        private readonly Timer animal = new Timer();
        /// <summary>
        /// Rectangle of each title as last painted; every OnPaint rebuilds it and OnMouseClick
        /// reads it.
        /// </summary>
        private readonly List<KeyValuePair<RectangleF, QuoteNewsLine>> titles = new List<KeyValuePair<RectangleF, QuoteNewsLine>>();
        /// <summary>
        /// Pixels the lane has moved left from the right edge; it only decreases until OnPaint
        /// resets it to zero.
        /// </summary>
        private float offset;

        public event EventHandler<NewsLineEventArgs> NewsClick;

        public RollingNewsBar()
        {
            // Double-buffered user painting avoids flicker on the twenty redraws a second.
            // ResizeRedraw repaints on a width change, because the lane starts at the right edge.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            this.BackColor = Color.Black;
            this.ForeColor = Color.Yellow;
            this.Cursor = Cursors.Hand;
            this.animal.Interval = 50;
            this.animal.Tick += new EventHandler(this.animal_Tick);
        }

        /// <summary>
        /// 新闻, 新的在前
        /// </summary>
        public Collection<QuoteNewsLine> News
        {
            get { return m_News; }
        }

        public bool AnimalEnabled
        {
            get { return animal.Enabled; }
        }

        public void AnimalStart()
        {
            animal.Start();
        }

        public void AnimalStop()
        {
            animal.Stop();
        }

        /// <summary>
        /// 加入新闻: lines already shown (same Id) are left out; the new ones go first.
        /// </summary>
        public void AddNews(IEnumerable<QuoteNewsLine> lines)
        {
            // Insert position for the next new line, so new lines keep their incoming order and
            // all land before the existing ones. Example: existing [C] plus lines [A, B] gives [A,
            // B, C].
            int index = 0;
            foreach (QuoteNewsLine line in lines)
            {
                bool shown = false;
                // Linear search by Id. A repeat inside lines itself is also skipped, because its
                // first copy has already been inserted.
                foreach (QuoteNewsLine item in m_News)
                {
                    if (item.Id == line.Id)
                    {
                        shown = true;
                        break;
                    }
                }
                if (!shown)
                {
                    m_News.Insert(index++, line);
                }
            }
            if (m_News.Count > 0 && !animal.Enabled)
            {
                animal.Start();
            }
            this.Invalidate();
        }

        private void animal_Tick(object sender, EventArgs e)
        {
            // 2 pixels every 50 ms moves the lane about 40 pixels a second.
            offset -= 2;
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            titles.Clear();
            if (m_News.Count == 0)
            {
                return;
            }
            float width = 0;
            // Widths are cached so the drawing loop below uses the same values as the wrap test.
            float[] widths = new float[m_News.Count];
            for (int i = 0; i < m_News.Count; i++)
            {
                widths[i] = e.Graphics.MeasureString(m_News[i].Title ?? string.Empty, this.Font).Width + Space;
                width += widths[i];
            }
            // The lane starts at the right edge and starts over once it has run past the left.
            if (this.Width + offset + width < 0)
            {
                // Example: Width 300 and total width 500. Once offset reaches -802, 300 - 802 +
                // 500 = -2 < 0, so the first title starts again at the right edge.
                offset = 0;
            }
            float x = this.Width + offset;
            using (Brush brush = new SolidBrush(this.ForeColor))
            {
                for (int i = 0; i < m_News.Count; i++)
                {
                    RectangleF rect = new RectangleF(x, 0, widths[i], this.Height);
                    // The text is centred vertically by half the spare height above the font.
                    e.Graphics.DrawString(m_News[i].Title ?? string.Empty, this.Font, brush, x, (this.Height - this.Font.Height) / 2f);
                    titles.Add(new KeyValuePair<RectangleF, QuoteNewsLine>(rect, m_News[i]));
                    x += widths[i];
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Only the first rectangle containing the point raises NewsClick.
            foreach (KeyValuePair<RectangleF, QuoteNewsLine> title in titles)
            {
                if (title.Key.Contains(e.Location))
                {
                    if (NewsClick != null)
                    {
                        NewsClick(this, new NewsLineEventArgs(title.Value));
                    }
                    break;
                }
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            animal.Stop();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // An empty bar keeps its timer stopped.
            if (m_News.Count > 0)
            {
                animal.Start();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                animal.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
