// Stand-in for the native trade API (GarviRel COM library), played in-process: the event delegates
// of the trade API's event interface.
namespace GarviRel
{
    public delegate void _IEPMTradeAPIEvents_ResponseEventHandler(int lFunCode, RecordSet pRs);

    public delegate void _IEPMTradeAPIEvents_ErrorMsgEventHandler(int lFunCode, RecordSet pRs);

    public delegate void _IEPMTradeAPIEvents_HistoryQuote2EventHandler(object aryData, int iSize);

    public delegate void _IEPMTradeAPIEvents_Quote2EventHandler(QuoteTick pQuote);

    public delegate void _IEPMTradeAPIEvents_HQControlMsgEventHandler(ArraryGoodsInfo pGoodsInfo);

    public delegate void _IEPMTradeAPIEvents_HQControlReckonMsgEventHandler(ArrayGoodsInfoReckon pGoodsInfo);
}
