namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// An info mark (mine) of a goods was clicked on a chart.
    /// </summary>
    public class MineEventArgsEx : WareInfoArgs
    {
        public MineEventArgsEx(string exchangeCode, string wareCode, string id)
            : base(exchangeCode, wareCode)
        {
            this.Id = id;
        }

        public string Id { get; private set; }
    }
}
