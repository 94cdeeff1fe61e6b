namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// A quote grid's vertical (rows) and horizontal (columns) scroll ranges.
    /// </summary>
    public class QuoteGridScrollInfo
    {
        internal QuoteGridScrollInfo(QuoteGridScrollBarInfo vScroll, QuoteGridScrollBarInfo hScroll)
        {
            this.VScroll = vScroll;
            this.HScroll = hScroll;
        }

        public QuoteGridScrollBarInfo VScroll { get; private set; }

        public QuoteGridScrollBarInfo HScroll { get; private set; }
    }
}
