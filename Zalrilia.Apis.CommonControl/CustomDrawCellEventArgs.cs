using System;
using Zalrilia.Apis.CommonControl.Quote;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// A quote grid is about to draw a cell: View is the grid, DrawArgs the cell. Handlers may
    /// change the cell's text and colours.
    /// </summary>
    public class CustomDrawCellEventArgs : EventArgs
    {
        public CustomDrawCellEventArgs(QuoteGrid view, QuoteCellDrawArgs drawArgs)
        {
            this.View = view;
            this.DrawArgs = drawArgs;
        }

        public QuoteGrid View { get; private set; }

        public QuoteCellDrawArgs DrawArgs { get; private set; }
    }
}
