/*
 * Builds the trade API object behind the link and closes its session. InitLinker replaces any
 * existing object: it detaches the six event handlers and closes the old session, then creates a
 * new object and attaches the same six handlers, so the old object never reaches these handlers
 * again. Close stops the packet timer, clears m_Enabled and closes the session, but leaves
 * welvazaTrader in place.
 */
using System;
using GarviRel;
using Zalrilia.Diagnostics;

namespace Zalrilia.Apis.Communication
{
    public partial class NetLinker
    {
        /// <summary>
        /// 创建链路对象并注册接口事件
        /// </summary>
        private void InitLinker()
        {
            // A re-created link drops the old API object, its session and its handlers first.
            if (welvazaTrader != null)
            {
                // Removal with a new delegate works because delegates compare equal by target and
                // method.
                welvazaTrader.ErrorMsg -= new _IEPMTradeAPIEvents_ErrorMsgEventHandler(WelvazaTrader_ErrorMsg);
                welvazaTrader.Response -= new _IEPMTradeAPIEvents_ResponseEventHandler(WelvazaTrader_Response);
                welvazaTrader.HistoryQuote2 -= new _IEPMTradeAPIEvents_HistoryQuote2EventHandler(WelvazaTrader_HistoryQuote2);
                welvazaTrader.Quote2 -= new _IEPMTradeAPIEvents_Quote2EventHandler(WelvazaTrader_Quote2);
                welvazaTrader.HQControlMsg -= new _IEPMTradeAPIEvents_HQControlMsgEventHandler(WelvazaTrader_HQControlMsg);
                welvazaTrader.HQControlReckonMsg -= new _IEPMTradeAPIEvents_HQControlReckonMsgEventHandler(welvazaTrader_HQControlReckonMsg);
                welvazaTrader.CloseSession();
            }

            welvazaTrader = new WELVAZATradeAPIClass();
            welvazaTrader.ErrorMsg += new _IEPMTradeAPIEvents_ErrorMsgEventHandler(WelvazaTrader_ErrorMsg);
            welvazaTrader.Response += new _IEPMTradeAPIEvents_ResponseEventHandler(WelvazaTrader_Response);
            welvazaTrader.HistoryQuote2 += new _IEPMTradeAPIEvents_HistoryQuote2EventHandler(WelvazaTrader_HistoryQuote2);
            welvazaTrader.Quote2 += new _IEPMTradeAPIEvents_Quote2EventHandler(WelvazaTrader_Quote2);
            welvazaTrader.HQControlMsg += new _IEPMTradeAPIEvents_HQControlMsgEventHandler(WelvazaTrader_HQControlMsg);
            welvazaTrader.HQControlReckonMsg += new _IEPMTradeAPIEvents_HQControlReckonMsgEventHandler(welvazaTrader_HQControlReckonMsg);
        }

        /// <summary>
        /// 关闭链路会话，链路对象保留以便重新连接
        /// </summary>
        public void Close()
        {
            StopPackgeTimer();
            m_Enabled = false;
            if (welvazaTrader != null)
            {
                welvazaTrader.CloseSession();
                // Logged only when an API object exists; a Close before InitLinker just stops the
                // timer and clears the flag.
                AddinConsole.FileLog.Write(Id + " 链路 关闭.");
            }
        }
    }
}
