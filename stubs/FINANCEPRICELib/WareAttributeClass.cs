// Stand-in for FINANCEPRICELib, the native (COM) chart engine the terminal draws its K-line and
// time-share charts with. Mono on Linux has no COM and the engine is not available, so this
// library keeps its surface only: the goods attributes handed to it (WareAttributeClass) and
// an engine that accepts the views and commands (FinancePriceEngine). It renders nothing.
namespace FINANCEPRICELib
{
    /// <summary>
    /// The attributes of one goods as the chart engine takes them.
    /// </summary>
    public class WareAttributeClass
    {
        public string Name;
        public string Ware;
        public string Type;
        public string HqKind;
        public string PriceType;
        public string HqWare;
        public string Logo;
        public string HqExchange;
        public string TradeHour;
        public string TradeDate;
        public int Rate;
        public int SellPoint;
        public int PriceDigit;
        public int HqExchangeCode;
        public int IsHasVolume;
        public int TradeDayCloseOffset;
        public double HqDecimal;
        public double ShowDecimal;
        public double HighLimit;
        public double LowLimit;
        public double PreClose;
    }
}
