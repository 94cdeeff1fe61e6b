/*
 * Event data carrying one QuoteNewsLine, fixed at construction and read-only to handlers
 * afterwards.
 */
using System;
using Zalrilia.Apis.Data;


namespace Zalrilia.Apis.CommonControl.Quote
{
    public class NewsLineEventArgs : EventArgs
    {
        public QuoteNewsLine NewsLine { get; private set; }

        public NewsLineEventArgs(QuoteNewsLine news)
        {
            this.NewsLine = news;
        }
    }
}
