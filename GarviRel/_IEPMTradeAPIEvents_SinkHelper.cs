/*
 * Receives callbacks through the _IEPMTradeAPIEvents interface and relays each one to a matching
 * delegate field, so managed subscribers see the callback as an ordinary delegate call. Every
 * callback method checks its own field first and does nothing when that field is null, so a
 * callback with no handler is dropped without error. The fields are public and start out null, and
 * the constructor is internal, so code in this assembly creates the instance and then fills in the
 * delegates it needs.
 */
namespace GarviRel {
    /// <summary>
    /// FHidden hides the type from type library browsers, and ClassInterfaceType.None stops a class
    /// interface from being generated, so COM callers reach the object only through
    /// _IEPMTradeAPIEvents.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IEPMTradeAPIEvents_SinkHelper : _IEPMTradeAPIEvents {
        /// <summary>
        /// There is one delegate field per interface callback, and a null field means that callback
        /// is ignored.
        /// </summary>
        public _IEPMTradeAPIEvents_ResponseEventHandler m_ResponseDelegate;
        public _IEPMTradeAPIEvents_QuoteEventHandler m_QuoteDelegate;
        public _IEPMTradeAPIEvents_ErrorMsgEventHandler m_ErrorMsgDelegate;
        public _IEPMTradeAPIEvents_PushMsgEventHandler m_PushMsgDelegate;
        public _IEPMTradeAPIEvents_HistoryQuoteEventHandler m_HistoryQuoteDelegate;
        public _IEPMTradeAPIEvents_HistoryQuote2EventHandler m_HistoryQuote2Delegate;
        public _IEPMTradeAPIEvents_Quote2EventHandler m_Quote2Delegate;
        public _IEPMTradeAPIEvents_MultiResponseEventHandler m_MultiResponseDelegate;
        public _IEPMTradeAPIEvents_MultiErrorMsgEventHandler m_MultiErrorMsgDelegate;
        public _IEPMTradeAPIEvents_MultiPushMsgEventHandler m_MultiPushMsgDelegate;
        public _IEPMTradeAPIEvents_HQControlMsgEventHandler m_HQControlMsgDelegate;
        public _IEPMTradeAPIEvents_HistoryQuote3EventHandler m_HistoryQuote3Delegate;
        public _IEPMTradeAPIEvents_Quote3EventHandler m_Quote3Delegate;
        public _IEPMTradeAPIEvents_HQControlReckonMsgEventHandler m_HQControlReckonMsgDelegate;
        /// <summary>
        /// Holds an integer next to the delegates; within this class it is only set to zero and
        /// never read.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Forwards the id and record set unchanged; every callback below repeats this null check
        /// followed by a direct invoke.
        /// </summary>
        public void Response(int id, RecordSet data) {
            if (m_ResponseDelegate != null)
                m_ResponseDelegate.Invoke(id, data);
        }

        public void Quote(RecordSet data) {
            if (m_QuoteDelegate != null)
                m_QuoteDelegate.Invoke(data);
        }

        public void ErrorMsg(int id, RecordSet data) {
            if (m_ErrorMsgDelegate != null)
                m_ErrorMsgDelegate.Invoke(id, data);
        }

        public void PushMsg(int id, RecordSet data) {
            if (m_PushMsgDelegate != null)
                m_PushMsgDelegate.Invoke(id, data);
        }

        public void HistoryQuote(Rows rows) {
            if (m_HistoryQuoteDelegate != null)
                m_HistoryQuoteDelegate.Invoke(rows);
        }

        /// <summary>
        /// The payload arrives as an untyped object with a separate count, and both are passed on
        /// as they are, so interpreting them is left to the handler.
        /// </summary>
        public void HistoryQuote2(object data, int count) {
            if (m_HistoryQuote2Delegate != null)
                m_HistoryQuote2Delegate.Invoke(data, count);
        }

        public void Quote2(QuoteTick tick) {
            if (m_Quote2Delegate != null)
                m_Quote2Delegate.Invoke(tick);
        }

        /// <summary>
        /// The Multi callbacks carry a session value ahead of the id and otherwise mirror Response,
        /// ErrorMsg and PushMsg.
        /// </summary>
        public void MultiResponse(int session, int id, RecordSet data) {
            if (m_MultiResponseDelegate != null)
                m_MultiResponseDelegate.Invoke(session, id, data);
        }

        public void MultiErrorMsg(int session, int id, RecordSet data) {
            if (m_MultiErrorMsgDelegate != null)
                m_MultiErrorMsgDelegate.Invoke(session, id, data);
        }

        public void MultiPushMsg(int session, int id, RecordSet data) {
            if (m_MultiPushMsgDelegate != null)
                m_MultiPushMsgDelegate.Invoke(session, id, data);
        }

        public void HQControlMsg(ArraryGoodsInfo goodsInfo) {
            if (m_HQControlMsgDelegate != null)
                m_HQControlMsgDelegate.Invoke(goodsInfo);
        }

        /// <summary>
        /// A raw native pointer is handed to the handler without being read here.
        /// </summary>
        public void HistoryQuote3(System.IntPtr data) {
            if (m_HistoryQuote3Delegate != null)
                m_HistoryQuote3Delegate.Invoke(data);
        }

        /// <summary>
        /// Like HistoryQuote2, this passes an untyped object and its count through unchanged.
        /// </summary>
        public void Quote3(object data, int count) {
            if (m_Quote3Delegate != null)
                m_Quote3Delegate.Invoke(data, count);
        }

        public void HQControlReckonMsg(ArrayGoodsInfoReckon goodsInfo) {
            if (m_HQControlReckonMsgDelegate != null)
                m_HQControlReckonMsgDelegate.Invoke(goodsInfo);
        }

        /// <summary>
        /// Sets the cookie to zero and every delegate to null, so a new instance has no handlers
        /// until some are assigned.
        /// </summary>
        internal _IEPMTradeAPIEvents_SinkHelper() {
            m_dwCookie = 0;
            m_ResponseDelegate = null;
            m_QuoteDelegate = null;
            m_ErrorMsgDelegate = null;
            m_PushMsgDelegate = null;
            m_HistoryQuoteDelegate = null;
            m_HistoryQuote2Delegate = null;
            m_Quote2Delegate = null;
            m_MultiResponseDelegate = null;
            m_MultiErrorMsgDelegate = null;
            m_MultiPushMsgDelegate = null;
            m_HQControlMsgDelegate = null;
            m_HistoryQuote3Delegate = null;
            m_Quote3Delegate = null;
            m_HQControlReckonMsgDelegate = null;
        }
    }
}
