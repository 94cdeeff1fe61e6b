using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 新闻列表: one news line per row, its kind in brackets before the title. A click on the
    /// kind raises NewsKindClick, on the title NewsTitleClick, with the line selected.
    /// </summary>
    public class NewsList : ListBox
    {
        private Collection<QuoteNewsLine> m_Items;
        private int m_VisibleItemCount;

        public event EventHandler VisibleItemCountChanged;
        public event EventHandler NewsKindClick;
        public event EventHandler NewsTitleClick;

        public NewsList(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        /// <summary>
        /// The goods the news are of.
        /// </summary>
        public QuoteGoods Goods { get; set; }

        /// <summary>
        /// The news lines shown; null clears the list.
        /// </summary>
        [Browsable(false)]
        public new Collection<QuoteNewsLine> Items
        {
            get { return m_Items; }
            set
            {
                m_Items = value;
                base.Items.Clear();
                if (value != null)
                {
                    foreach (QuoteNewsLine line in value)
                    {
                        base.Items.Add(line);
                    }
                }
            }
        }

        /// <summary>
        /// How many lines fit in the list.
        /// </summary>
        [Browsable(false)]
        public int VisibleItemCount
        {
            get { return m_VisibleItemCount; }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            int count = this.ItemHeight > 0 ? this.ClientSize.Height / this.ItemHeight : 0;
            if (count != m_VisibleItemCount)
            {
                m_VisibleItemCount = count;
                if (this.VisibleItemCountChanged != null)
                {
                    this.VisibleItemCountChanged(this, EventArgs.Empty);
                }
            }
        }

        private static string KindText(QuoteNewsLine line)
        {
            return string.IsNullOrEmpty(line.KindName) ? string.Empty : "[" + line.KindName + "]";
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (e.Index < 0 || e.Index >= base.Items.Count)
            {
                return;
            }
            QuoteNewsLine line = (QuoteNewsLine)base.Items[e.Index];
            bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            using (Brush back = new SolidBrush(selected ? Color.FromArgb(48, 48, 96) : this.BackColor))
            {
                e.Graphics.FillRectangle(back, e.Bounds);
            }
            string kind = KindText(line);
            float kindWidth = kind.Length == 0 ? 0 : e.Graphics.MeasureString(kind, this.Font).Width;
            using (Brush kindBrush = new SolidBrush(Color.Yellow))
            using (Brush titleBrush = new SolidBrush(this.ForeColor))
            {
                e.Graphics.DrawString(kind, this.Font, kindBrush, e.Bounds.X, e.Bounds.Y + 2);
                e.Graphics.DrawString(line.Title, this.Font, titleBrush, e.Bounds.X + kindWidth, e.Bounds.Y + 2);
            }
        }

        /// <summary>
        /// Which part of which line lies under a point.
        /// </summary>
        public NewsHitInfo CalcHitInfo(Point p)
        {
            NewsHitInfo info = new NewsHitInfo();
            int index = this.IndexFromPoint(p);
            if (index < 0 || index >= base.Items.Count)
            {
                return info;
            }
            info.NewsLine = (QuoteNewsLine)base.Items[index];
            using (Graphics g = this.CreateGraphics())
            {
                string kind = KindText(info.NewsLine);
                float kindWidth = kind.Length == 0 ? 0 : g.MeasureString(kind, this.Font).Width;
                info.HitTest = p.X < kindWidth ? NewsHitTest.Kind : NewsHitTest.Title;
            }
            return info;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            NewsHitInfo info = this.CalcHitInfo(e.Location);
            if (info.NewsLine == null)
            {
                return;
            }
            this.SelectedItem = info.NewsLine;
            EventHandler handler = info.HitTest == NewsHitTest.Kind ? this.NewsKindClick : this.NewsTitleClick;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
