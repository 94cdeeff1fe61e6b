namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// An invest-log mark of a goods was clicked on a chart.
    /// </summary>
    public class InvestLogArgs : WareInfoArgs
    {
        public InvestLogArgs(string exchangeCode, string wareCode, string time)
            : base(exchangeCode, wareCode)
        {
            this.Time = time;
        }

        public string Time { get; private set; }
    }
}
