using System;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// The state of one of a quote grid's scroll ranges, mirrored by an outside scroll bar.
    /// Setting Value scrolls the grid.
    /// </summary>
    public class QuoteGridScrollBarInfo
    {
        private readonly Action<int> scroll;

        internal QuoteGridScrollBarInfo(Action<int> scroll)
        {
            this.scroll = scroll;
            this.SmallChange = 1;
            this.LargeChange = 1;
        }

        private int m_Value;
        public int Value
        {
            get { return m_Value; }
            set { this.scroll(value); }
        }

        public bool Enabled { get; internal set; }

        public int Maximum { get; internal set; }

        public int Minimum { get; internal set; }

        public int SmallChange { get; internal set; }

        public int LargeChange { get; internal set; }

        internal void SetValue(int value)
        {
            m_Value = value;
        }
    }
}
