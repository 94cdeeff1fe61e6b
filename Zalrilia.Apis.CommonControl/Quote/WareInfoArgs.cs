using System;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// The goods a chart event is about.
    /// </summary>
    public class WareInfoArgs : EventArgs
    {
        public WareInfoArgs(string exchangeCode, string wareCode)
        {
            this.ExchangeCode = exchangeCode;
            this.WareCode = wareCode;
        }

        public string ExchangeCode { get; private set; }

        public string WareCode { get; private set; }
    }
}
