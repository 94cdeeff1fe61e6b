/*
 * Pairs a NewsHitTest value with a QuoteNewsLine; both are settable only inside this assembly.
 */
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl.Quote
{
    public class NewsHitInfo
    {
        public NewsHitTest HitTest { get; internal set; }

        public QuoteNewsLine NewsLine { get; internal set; }
    }
}
