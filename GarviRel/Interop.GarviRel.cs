/*
 * Connects COM events to .NET delegates through the standard connection-point protocol, and
 * declares managed wrappers for three creatable COM classes. The event provider receives the event
 * source as an IConnectionPointContainer in its constructor. It finds the single connection point
 * for its event interface only when the first handler is added. Every handler added to any of the
 * fourteen events gets its own sink helper, which is registered with Advise; the returned cookie
 * is kept on the helper so Unadvise can later detach exactly that connection. All events share one
 * connection point, one helper list and one lock on the instance. Removing the last remaining
 * helper releases the connection point, and the next subscription looks it up again.
 */
#pragma warning disable CS0108
#pragma warning disable CS1591

namespace GarviRel
{


    internal sealed partial class _IEPMTradeAPIEvents_EventProvider : _IEPMTradeAPIEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set once by the constructor and never reset; Init reads it every time it has to look up
        /// the connection point again.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper for each handler currently added, for every event type together.
        /// It is null before the first add and again after the last helper is removed, and remove
        /// accessors treat null as "nothing subscribed".
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means the connection point has not been looked up yet, or was released after the
        /// last removal; every add accessor tests it to decide whether to call Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Looks up the connection point for the event interface and starts an empty helper list.
        /// It is called only from add accessors, while the instance lock is held and
        /// m_ConnectionPoint is null, so two threads cannot both run it.
        /// </summary>
        private void Init()
        {
            // Starts as null and receives the connection point through the out parameter below.
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp = default(System.Runtime.InteropServices.ComTypes.IConnectionPoint);
            System.Guid riid;
            // These 16 bytes are the interface identifier passed to the container; Guid(byte[])
            // needs exactly 16 bytes and throws ArgumentException for any other length.
            byte[] riidBytes = new byte[16];
            riidBytes[0] = 105;
            riidBytes[1] = 118;
            riidBytes[2] = 99;
            riidBytes[3] = 102;
            riidBytes[4] = 237;
            riidBytes[5] = 24;
            riidBytes[6] = 226;
            riidBytes[7] = 69;
            riidBytes[8] = 161;
            riidBytes[9] = 22;
            riidBytes[10] = 49;
            riidBytes[11] = 169;
            riidBytes[12] = 54;
            riidBytes[13] = 65;
            riidBytes[14] = 114;
            riidBytes[15] = 120;
            // The Guid(byte[]) constructor reads the first three fields little-endian, so the byte
            // order here is not the same as the text form of the identifier.
            riid = new System.Guid(riidBytes);
            // The interop declaration turns a failing HRESULT into an exception, for example when
            // the container has no point for this interface. The assignment below is then skipped,
            // m_ConnectionPoint stays null, and the next add tries the lookup again.
            m_ConnectionPointContainer.FindConnectionPoint(ref riid, out tmp);
            // Stored only after a successful lookup, so a non-null value always comes with a
            // helper list created on the next line.
            m_ConnectionPoint = tmp;
            // A new list is created on each Init. Init runs only when the previous connection
            // point was released, and at that point the old list was already set to null.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        /// <summary>
        /// Adding a handler opens one new connection, and removing it closes only that connection.
        /// A delegate added twice is advised twice and needs two removals.
        /// </summary>
        public event _IEPMTradeAPIEvents_ResponseEventHandler Response
        {
            add
            {
                // Locks on the provider instance itself. All add and remove accessors share this
                // lock, so Init, Advise, Unadvise and changes to the list never overlap; outside
                // code that locks the same object also contends for it.
                System.Threading.Monitor.Enter(this);
                try
                {
                    // Lazy setup. Nothing touches the COM source until the first handler of any
                    // event is attached.
                    if ((null == m_ConnectionPoint))
                    {
                        Init();
                    }

                    // A helper is created for each subscription instead of one per event, so every
                    // delegate has its own cookie.
                    _IEPMTradeAPIEvents_SinkHelper tmp = new _IEPMTradeAPIEvents_SinkHelper();
                    int tmpCookie = default(int);
                    // Registers the helper as the sink object on the connection point and receives
                    // a cookie for that link. If Advise throws, the helper is never added to the
                    // list, but the connection point found by Init is kept.
                    m_ConnectionPoint.Advise(tmp, out tmpCookie);
                    // The cookie must be stored before the helper goes into the list, because
                    // removal reads it back to call Unadvise.
                    tmp.m_dwCookie = tmpCookie;
                    // Only the Response field of this helper is set here. That is how remove
                    // accessors of other events can tell this helper apart from theirs.
                    tmp.m_ResponseDelegate = value;
                    m_aEventSinkHelpers.Add(tmp);
                }
                finally
                {
                    // Releasing in finally means an exception from Init or Advise does not leave
                    // the instance locked.
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    // A null list means no handler is attached, or all were removed, so removing
                    // is a no-op.
                    if ((null != m_aEventSinkHelpers))
                    {
                        // Taken once before any removal. It bounds the scan and also decides
                        // afterwards whether the removed helper was the last one.
                        int tmpCount = m_aEventSinkHelpers.Count;
                        int i = 0;
                        if ((0 < tmpCount))
                        {
                            // Linear scan that stops at the first match. For example, with helpers
                            // [A, B, C] and value matching B: i=0 fails, i=1 matches, B is removed
                            // and unadvised, and because 3 > 1 the loop breaks with [A, C] left.
                            do
                            {
                                _IEPMTradeAPIEvents_SinkHelper tmp = ((_IEPMTradeAPIEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                                // Helpers that serve other events have a null Response field and
                                // are skipped. Delegate.Equals compares target and method, so an
                                // equal but separately created delegate still matches.
                                if (((null != tmp.m_ResponseDelegate) 
                                            && (tmp.m_ResponseDelegate.Equals(value) == true)))
                                {
                                    // The helper leaves the list before Unadvise runs. If Unadvise
                                    // throws, the helper is already gone from the list.
                                    m_aEventSinkHelpers.RemoveAt(i);
                                    m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                                    // A count above one means other helpers remain, possibly for
                                    // other events, so the shared connection point stays open.
                                    if ((tmpCount > 1))
                                    {
                                        break;
                                    }
                                    // The removed helper was the only one: the runtime wrapper for
                                    // the connection point is released and both fields are
                                    // cleared. Example: list [A] and removing A gives tmpCount 1,
                                    // so everything resets and a later add runs Init again.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                // Nothing matched at this index. If no helper matches at all, the
                                // loop ends at tmpCount and nothing changes.
                                i = (i + 1);
                            }
                            while ((i < tmpCount));
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// Works like Response, but the handler is stored in the helper's Quote field, which is the
        /// only field this accessor sets.
        /// </summary>
        public event _IEPMTradeAPIEvents_QuoteEventHandler Quote
        {
            add
            {
                // Because the lock is shared, adding a Quote handler waits for any add or remove
                // of another event that is in progress, which keeps the list and the connection
                // point consistent.
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((null == m_ConnectionPoint))
                    {
                        Init();
                    }

                    _IEPMTradeAPIEvents_SinkHelper tmp = new _IEPMTradeAPIEvents_SinkHelper();
                    int tmpCookie = default(int);
                    // Each Quote handler gets its own cookie, so three Quote handlers hold three
                    // separate connections on the same connection point.
                    m_ConnectionPoint.Advise(tmp, out tmpCookie);
                    tmp.m_dwCookie = tmpCookie;
                    tmp.m_QuoteDelegate = value;
                    m_aEventSinkHelpers.Add(tmp);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((null != m_aEventSinkHelpers))
                    {
                        int tmpCount = m_aEventSinkHelpers.Count;
                        int i = 0;
                        if ((0 < tmpCount))
                        {
                            do
                            {
                                _IEPMTradeAPIEvents_SinkHelper tmp = ((_IEPMTradeAPIEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                                // Only helpers created by the Quote add accessor have this field
                                // set, so a Response handler equal to value is never removed here.
                                if (((null != tmp.m_QuoteDelegate) 
                                            && (tmp.m_QuoteDelegate.Equals(value) == true)))
                                {
                                    m_aEventSinkHelpers.RemoveAt(i);
                                    m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                                    // tmpCount counts helpers of every event. Removing the only
                                    // Quote handler while one Response handler is attached gives
                                    // tmpCount 2, so the connection point stays open.
                                    if ((tmpCount > 1))
                                    {
                                        break;
                                    }
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                i = (i + 1);
                            }
                            while ((i < tmpCount));
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// Error messages use the same per-handler connection scheme, with the delegate kept in the
        /// helper's ErrorMsg field.
        /// </summary>
        public event _IEPMTradeAPIEvents_ErrorMsgEventHandler ErrorMsg
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    // The first subscription of any kind runs Init; later ones, whatever their
                    // event, reuse the connection point that was found.
                    if ((null == m_ConnectionPoint))
                    {
                        Init();
                    }

                    _IEPMTradeAPIEvents_SinkHelper tmp = new _IEPMTradeAPIEvents_SinkHelper();
                    int tmpCookie = default(int);
                    m_ConnectionPoint.Advise(tmp, out tmpCookie);
                    // The order is Advise, then cookie, then delegate, then list. A helper in the
                    // list therefore always has a cookie from a successful Advise.
                    tmp.m_dwCookie = tmpCookie;
                    tmp.m_ErrorMsgDelegate = value;
                    m_aEventSinkHelpers.Add(tmp);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((null != m_aEventSinkHelpers))
                    {
                        int tmpCount = m_aEventSinkHelpers.Count;
                        int i = 0;
                        if ((0 < tmpCount))
                        {
                            do
                            {
                                _IEPMTradeAPIEvents_SinkHelper tmp = ((_IEPMTradeAPIEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                                // Removing a null handler matches nothing, because a non-null
                                // delegate's Equals(null) is false, so the call does nothing.
                                if (((null != tmp.m_ErrorMsgDelegate) 
                                            && (tmp.m_ErrorMsgDelegate.Equals(value) == true)))
                                {
                                    m_aEventSinkHelpers.RemoveAt(i);
                                    m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                                    if ((tmpCount > 1))
                                    {
                                        break;
                                    }
                                    // Reached only when the list held exactly one helper before
                                    // this removal, and it matched.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                i = (i + 1);
                            }
                            while ((i < tmpCount));
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// Push messages follow the same scheme; the handler is kept in the helper's PushMsg field.
        /// </summary>
        public event _IEPMTradeAPIEvents_PushMsgEventHandler PushMsg
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((null == m_ConnectionPoint))
                    {
                        Init();
                    }

                    _IEPMTradeAPIEvents_SinkHelper tmp = new _IEPMTradeAPIEvents_SinkHelper();
                    int tmpCookie = default(int);
                    // The cookie is returned through a local first and then copied into the helper
                    // field.
                    m_ConnectionPoint.Advise(tmp, out tmpCookie);
                    tmp.m_dwCookie = tmpCookie;
                    tmp.m_PushMsgDelegate = value;
                    m_aEventSinkHelpers.Add(tmp);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((null != m_aEventSinkHelpers))
                    {
                        int tmpCount = m_aEventSinkHelpers.Count;
                        int i = 0;
                        if ((0 < tmpCount))
                        {
                            do
                            {
                                _IEPMTradeAPIEvents_SinkHelper tmp = ((_IEPMTradeAPIEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                                // Equality is by value rather than reference: a new delegate built
                                // from the same method and target as the one added still finds its
                                // helper.
                                if (((null != tmp.m_PushMsgDelegate) 
                                            && (tmp.m_PushMsgDelegate.Equals(value) == true)))
                                {
                                    m_aEventSinkHelpers.RemoveAt(i);
                                    m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                                    if ((tmpCount > 1))
                                    {
                                        break;
                                    }
                                    // Releasing the wrapper drops the runtime's reference to the
                                    // connection point; the container reference in
                                    // m_ConnectionPointContainer stays for later lookups.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                i = (i + 1);
                            }
                            while ((i < tmpCount));
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// Same connection pattern, with the handler stored in the helper's HistoryQuote field.
        /// </summary>
        public event _IEPMTradeAPIEvents_HistoryQuoteEventHandler HistoryQuote
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((null == m_ConnectionPoint))
                    {
                        Init();
                    }

                    _IEPMTradeAPIEvents_SinkHelper tmp = new _IEPMTradeAPIEvents_SinkHelper();
                    int tmpCookie = default(int);
                    // When a previous removal released everything, this add runs after a fresh
                    // Init, so the cookie comes from a newly found connection point.
                    m_ConnectionPoint.Advise(tmp, out tmpCookie);
                    tmp.m_dwCookie = tmpCookie;
                    tmp.m_HistoryQuoteDelegate = value;
                    m_aEventSinkHelpers.Add(tmp);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((null != m_aEventSinkHelpers))
                    {
                        int tmpCount = m_aEventSinkHelpers.Count;
                        int i = 0;
                        if ((0 < tmpCount))
                        {
                            do
                            {
                                _IEPMTradeAPIEvents_SinkHelper tmp = ((_IEPMTradeAPIEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                                // Only the first equal HistoryQuote helper is removed on each
                                // call; duplicates remain until removed again.
                                if (((null != tmp.m_HistoryQuoteDelegate) 
                                            && (tmp.m_HistoryQuoteDelegate.Equals(value) == true)))
                                {
                                    m_aEventSinkHelpers.RemoveAt(i);
                                    m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                                    if ((tmpCount > 1))
                                    {
                                        break;
                                    }
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                i = (i + 1);
                            }
                            while ((i < tmpCount));
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// Same connection pattern; the handler goes into the HistoryQuote2 field, separate from
        /// HistoryQuote and HistoryQuote3.
        /// </summary>
        public event _IEPMTradeAPIEvents_HistoryQuote2EventHandler HistoryQuote2
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((null == m_ConnectionPoint))
                    {
                        Init();
                    }

                    _IEPMTradeAPIEvents_SinkHelper tmp = new _IEPMTradeAPIEvents_SinkHelper();
                    int tmpCookie = default(int);
                    // Advise is called with the lock held, so a slow COM call here delays every
                    // other accessor on this provider.
                    m_ConnectionPoint.Advise(tmp, out tmpCookie);
                    tmp.m_dwCookie = tmpCookie;
                    tmp.m_HistoryQuote2Delegate = value;
                    m_aEventSinkHelpers.Add(tmp);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((null != m_aEventSinkHelpers))
                    {
                        int tmpCount = m_aEventSinkHelpers.Count;
                        int i = 0;
                        if ((0 < tmpCount))
                        {
                            do
                            {
                                _IEPMTradeAPIEvents_SinkHelper tmp = ((_IEPMTradeAPIEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                                // The scan uses the count taken before removal, but it breaks
                                // right after the only RemoveAt, so a shifted index is never read.
                                if (((null != tmp.m_HistoryQuote2Delegate) 
                                            && (tmp.m_HistoryQuote2Delegate.Equals(value) == true)))
                                {
                                    m_aEventSinkHelpers.RemoveAt(i);
                                    m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                                    if ((tmpCount > 1))
                                    {
                                        break;
                                    }
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                i = (i + 1);
                            }
                            while ((i < tmpCount));
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// Same connection pattern; the handler is kept in the helper's Quote2 field.
        /// </summary>
        public event _IEPMTradeAPIEvents_Quote2EventHandler Quote2
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((null == m_ConnectionPoint))
                    {
                        Init();
                    }

                    _IEPMTradeAPIEvents_SinkHelper tmp = new _IEPMTradeAPIEvents_SinkHelper();
                    int tmpCookie = default(int);
                    // If Advise fails for a Quote2 handler, other handlers already attached keep
                    // working; only this helper is dropped.
                    m_ConnectionPoint.Advise(tmp, out tmpCookie);
                    tmp.m_dwCookie = tmpCookie;
                    tmp.m_Quote2Delegate = value;
                    m_aEventSinkHelpers.Add(tmp);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((null != m_aEventSinkHelpers))
                    {
                        int tmpCount = m_aEventSinkHelpers.Count;
                        int i = 0;
                        if ((0 < tmpCount))
                        {
                            do
                            {
                                _IEPMTradeAPIEvents_SinkHelper tmp = ((_IEPMTradeAPIEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                                if (((null != tmp.m_Quote2Delegate) 
                                            && (tmp.m_Quote2Delegate.Equals(value) == true)))
                                {
                                    m_aEventSinkHelpers.RemoveAt(i);
                                    m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                                    // Other subscribers of any event still hold connections, so
                                    // only this helper's connection is closed.
                                    if ((tmpCount > 1))
                                    {
                                        break;
                                    }
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                i = (i + 1);
                            }
                            while ((i < tmpCount));
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// Same connection pattern; the handler is kept in the helper's MultiResponse field.
        /// </summary>
        public event _IEPMTradeAPIEvents_MultiResponseEventHandler MultiResponse
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((null == m_ConnectionPoint))
                    {
                        // After the last handler of any event is removed, m_ConnectionPoint is
                        // null again, so this check runs Init once more.
                        Init();
                    }

                    _IEPMTradeAPIEvents_SinkHelper tmp = new _IEPMTradeAPIEvents_SinkHelper();
                    int tmpCookie = default(int);
                    m_ConnectionPoint.Advise(tmp, out tmpCookie);
                    tmp.m_dwCookie = tmpCookie;
                    tmp.m_MultiResponseDelegate = value;
                    m_aEventSinkHelpers.Add(tmp);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((null != m_aEventSinkHelpers))
                    {
                        int tmpCount = m_aEventSinkHelpers.Count;
                        int i = 0;
                        if ((0 < tmpCount))
                        {
                            do
                            {
                                _IEPMTradeAPIEvents_SinkHelper tmp = ((_IEPMTradeAPIEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                                // For example, with [Response helper, MultiResponse helper] and
                                // this handler as value: index 0 is skipped because its
                                // MultiResponse field is null, and index 1 matches and is removed.
                                if (((null != tmp.m_MultiResponseDelegate) 
                                            && (tmp.m_MultiResponseDelegate.Equals(value) == true)))
                                {
                                    m_aEventSinkHelpers.RemoveAt(i);
                                    m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                                    if ((tmpCount > 1))
                                    {
                                        break;
                                    }
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                i = (i + 1);
                            }
                            while ((i < tmpCount));
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// Same connection pattern; the handler is kept in the helper's MultiErrorMsg field.
        /// </summary>
        public event _IEPMTradeAPIEvents_MultiErrorMsgEventHandler MultiErrorMsg
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((null == m_ConnectionPoint))
                    {
                        Init();
                    }

                    _IEPMTradeAPIEvents_SinkHelper tmp = new _IEPMTradeAPIEvents_SinkHelper();
                    int tmpCookie = default(int);
                    // The connection point decides which cookie values it hands out; this code
                    // only stores them and passes each one back to Unadvise unchanged.
                    m_ConnectionPoint.Advise(tmp, out tmpCookie);
                    tmp.m_dwCookie = tmpCookie;
                    tmp.m_MultiErrorMsgDelegate = value;
                    m_aEventSinkHelpers.Add(tmp);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((null != m_aEventSinkHelpers))
                    {
                        int tmpCount = m_aEventSinkHelpers.Count;
                        int i = 0;
                        if ((0 < tmpCount))
                        {
                            do
                            {
                                _IEPMTradeAPIEvents_SinkHelper tmp = ((_IEPMTradeAPIEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                                if (((null != tmp.m_MultiErrorMsgDelegate) 
                                            && (tmp.m_MultiErrorMsgDelegate.Equals(value) == true)))
                                {
                                    // RemoveAt shifts later helpers down by one. That is harmless
                                    // here because the loop stops right after this removal.
                                    m_aEventSinkHelpers.RemoveAt(i);
                                    m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                                    if ((tmpCount > 1))
                                    {
                                        break;
                                    }
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                i = (i + 1);
                            }
                            while ((i < tmpCount));
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// Same connection pattern; the handler is kept in the helper's MultiPushMsg field.
        /// </summary>
        public event _IEPMTradeAPIEvents_MultiPushMsgEventHandler MultiPushMsg
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((null == m_ConnectionPoint))
                    {
                        Init();
                    }

                    _IEPMTradeAPIEvents_SinkHelper tmp = new _IEPMTradeAPIEvents_SinkHelper();
                    int tmpCookie = default(int);
                    // Each helper is a separate sink object, so the COM source calls each one once
                    // per event it raises.
                    m_ConnectionPoint.Advise(tmp, out tmpCookie);
                    tmp.m_dwCookie = tmpCookie;
                    tmp.m_MultiPushMsgDelegate = value;
                    m_aEventSinkHelpers.Add(tmp);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((null != m_aEventSinkHelpers))
                    {
                        int tmpCount = m_aEventSinkHelpers.Count;
                        int i = 0;
                        if ((0 < tmpCount))
                        {
                            do
                            {
                                _IEPMTradeAPIEvents_SinkHelper tmp = ((_IEPMTradeAPIEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                                if (((null != tmp.m_MultiPushMsgDelegate) 
                                            && (tmp.m_MultiPushMsgDelegate.Equals(value) == true)))
                                {
                                    m_aEventSinkHelpers.RemoveAt(i);
                                    m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                                    if ((tmpCount > 1))
                                    {
                                        break;
                                    }
                                    // The connection point was released because the list had only
                                    // this helper; m_aEventSinkHelpers is also cleared, so later
                                    // removals end at the null check.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                i = (i + 1);
                            }
                            while ((i < tmpCount));
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// Same connection pattern; the handler is kept in the helper's HQControlMsg field.
        /// </summary>
        public event _IEPMTradeAPIEvents_HQControlMsgEventHandler HQControlMsg
        {
            add
            {
                // Enter comes before the try block, so if taking the lock throws, the finally
                // block does not call Exit on a lock that was never taken.
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((null == m_ConnectionPoint))
                    {
                        Init();
                    }

                    _IEPMTradeAPIEvents_SinkHelper tmp = new _IEPMTradeAPIEvents_SinkHelper();
                    int tmpCookie = default(int);
                    m_ConnectionPoint.Advise(tmp, out tmpCookie);
                    tmp.m_dwCookie = tmpCookie;
                    tmp.m_HQControlMsgDelegate = value;
                    m_aEventSinkHelpers.Add(tmp);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((null != m_aEventSinkHelpers))
                    {
                        int tmpCount = m_aEventSinkHelpers.Count;
                        int i = 0;
                        if ((0 < tmpCount))
                        {
                            do
                            {
                                _IEPMTradeAPIEvents_SinkHelper tmp = ((_IEPMTradeAPIEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                                // Matching on the HQControlMsg field alone keeps this removal from
                                // affecting helpers that other events registered.
                                if (((null != tmp.m_HQControlMsgDelegate) 
                                            && (tmp.m_HQControlMsgDelegate.Equals(value) == true)))
                                {
                                    m_aEventSinkHelpers.RemoveAt(i);
                                    m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                                    if ((tmpCount > 1))
                                    {
                                        break;
                                    }
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                i = (i + 1);
                            }
                            while ((i < tmpCount));
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// Same connection pattern; the handler is kept in the helper's HistoryQuote3 field.
        /// </summary>
        public event _IEPMTradeAPIEvents_HistoryQuote3EventHandler HistoryQuote3
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((null == m_ConnectionPoint))
                    {
                        Init();
                    }

                    _IEPMTradeAPIEvents_SinkHelper tmp = new _IEPMTradeAPIEvents_SinkHelper();
                    int tmpCookie = default(int);
                    // Like every add accessor, this uses the shared connection point, so all event
                    // kinds arrive through one link to the source.
                    m_ConnectionPoint.Advise(tmp, out tmpCookie);
                    tmp.m_dwCookie = tmpCookie;
                    tmp.m_HistoryQuote3Delegate = value;
                    m_aEventSinkHelpers.Add(tmp);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((null != m_aEventSinkHelpers))
                    {
                        int tmpCount = m_aEventSinkHelpers.Count;
                        int i = 0;
                        if ((0 < tmpCount))
                        {
                            do
                            {
                                _IEPMTradeAPIEvents_SinkHelper tmp = ((_IEPMTradeAPIEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                                if (((null != tmp.m_HistoryQuote3Delegate) 
                                            && (tmp.m_HistoryQuote3Delegate.Equals(value) == true)))
                                {
                                    m_aEventSinkHelpers.RemoveAt(i);
                                    // Unadvise receives the cookie saved by the matching add,
                                    // which detaches only this helper's connection.
                                    m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                                    if ((tmpCount > 1))
                                    {
                                        break;
                                    }
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                i = (i + 1);
                            }
                            while ((i < tmpCount));
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// Same connection pattern; the handler is kept in the helper's Quote3 field.
        /// </summary>
        public event _IEPMTradeAPIEvents_Quote3EventHandler Quote3
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((null == m_ConnectionPoint))
                    {
                        Init();
                    }

                    _IEPMTradeAPIEvents_SinkHelper tmp = new _IEPMTradeAPIEvents_SinkHelper();
                    int tmpCookie = default(int);
                    // Adding the same delegate twice creates two helpers and two connections, so
                    // the handler runs twice for each event raised.
                    m_ConnectionPoint.Advise(tmp, out tmpCookie);
                    tmp.m_dwCookie = tmpCookie;
                    tmp.m_Quote3Delegate = value;
                    m_aEventSinkHelpers.Add(tmp);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((null != m_aEventSinkHelpers))
                    {
                        int tmpCount = m_aEventSinkHelpers.Count;
                        int i = 0;
                        if ((0 < tmpCount))
                        {
                            do
                            {
                                _IEPMTradeAPIEvents_SinkHelper tmp = ((_IEPMTradeAPIEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                                if (((null != tmp.m_Quote3Delegate) 
                                            && (tmp.m_Quote3Delegate.Equals(value) == true)))
                                {
                                    m_aEventSinkHelpers.RemoveAt(i);
                                    m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                                    // As in the other remove accessors, only removing the last
                                    // helper of any kind closes the connection point.
                                    if ((tmpCount > 1))
                                    {
                                        break;
                                    }
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                i = (i + 1);
                            }
                            while ((i < tmpCount));
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// Same connection pattern; the handler is kept in the helper's HQControlReckonMsg field.
        /// </summary>
        public event _IEPMTradeAPIEvents_HQControlReckonMsgEventHandler HQControlReckonMsg
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((null == m_ConnectionPoint))
                    {
                        Init();
                    }

                    _IEPMTradeAPIEvents_SinkHelper tmp = new _IEPMTradeAPIEvents_SinkHelper();
                    int tmpCookie = default(int);
                    // The lookup and this Advise happen inside the same locked section, so no
                    // other thread sees a connection point without its list.
                    m_ConnectionPoint.Advise(tmp, out tmpCookie);
                    tmp.m_dwCookie = tmpCookie;
                    tmp.m_HQControlReckonMsgDelegate = value;
                    m_aEventSinkHelpers.Add(tmp);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((null != m_aEventSinkHelpers))
                    {
                        int tmpCount = m_aEventSinkHelpers.Count;
                        int i = 0;
                        if ((0 < tmpCount))
                        {
                            do
                            {
                                _IEPMTradeAPIEvents_SinkHelper tmp = ((_IEPMTradeAPIEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                                // A handler removed through another event's accessor is not found
                                // here, because that helper's HQControlReckonMsg field is null.
                                if (((null != tmp.m_HQControlReckonMsgDelegate) 
                                            && (tmp.m_HQControlReckonMsgDelegate.Equals(value) == true)))
                                {
                                    m_aEventSinkHelpers.RemoveAt(i);
                                    m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                                    if ((tmpCount > 1))
                                    {
                                        break;
                                    }
                                    // The last helper is gone: the connection point wrapper is
                                    // released, and both null fields bring the provider back to
                                    // its state before any add.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                i = (i + 1);
                            }
                            while ((i < tmpCount));
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// Only stores the source; no COM call happens until the first handler is added. The cast
        /// throws InvalidCastException if the object does not implement IConnectionPointContainer.
        /// </summary>
        public _IEPMTradeAPIEvents_EventProvider(object container)
            : base()
        {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        /// <summary>
        /// Finalize is looked up by name on the runtime type and called through reflection, so the
        /// finalize logic that type has runs now. SuppressFinalize then stops the garbage collector
        /// from running it a second time.
        /// </summary>
        public void Dispose()
        {
            GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// A ComImport class with a Guid: constructing it with new makes the runtime create the COM
    /// object registered under that class identifier. FCanCreate marks it as creatable, and
    /// ClassInterface None means no extra class interface is produced beyond the ones listed.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("8D3219D5-1A0C-4CF3-A620-44F189AFD35C")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ArraryGoodsInfoClass : GarviRel.IArraryGoodsInfo, GarviRel.ArraryGoodsInfo
    {
        
        /// <summary>
        /// The extern InternalCall body is supplied by the runtime, which forwards the call to the
        /// COM member with this DispId. The ref parameter carries an interface pointer in both
        /// directions, so the caller's GoodsInfo may be replaced by the object the COM side
        /// returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern bool GetGoodsInfo([System.Runtime.InteropServices.In()] int index, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref GarviRel.GoodsInfo pGoodsInfo);
    }

    /// <summary>
    /// Created the same way as the other wrapper classes, from the class identifier in its Guid
    /// attribute; it implements both interfaces listed.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("B57E0D7E-CEDA-4CC1-A1D8-03797B240ACD")]
    public class ArraryHostInfoClass : GarviRel.IArraryHostInfo, GarviRel.ArraryHostInfo
    {
        
        /// <summary>
        /// The ref HostInfo is marshaled as an interface pointer in both directions, and the bool
        /// result is whatever the COM method reports.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern bool GetHostInfo([System.Runtime.InteropServices.In()] int index, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref GarviRel.HostInfo pHostInfo);
        
        /// <summary>
        /// bstrIp is marshaled as a BSTR, and nPort is a signed 16-bit value. A number such as
        /// 50000 does not fit; unchecked((short)50000) is -15536, which carries the same 16 bits.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern bool AddHostInfo([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrIp, [System.Runtime.InteropServices.In()] short nPort);
        
        /// <summary>
        /// Takes no arguments and returns the COM method's int result directly, with no managed
        /// processing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern int GetFastServerIndex();
        
        /// <summary>
        /// Passes an existing HostInfo object to the COM side as an interface pointer, instead of
        /// the separate address and port that AddHostInfo takes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern bool AddHost([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] GarviRel.HostInfo pHi);
        
        /// <summary>
        /// Has no managed body and no arguments; the call goes straight to the COM member with
        /// DispId 6.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern int TestSeverSpeed();
    }

    /// <summary>
    /// A creatable COM class like the two above; its identifier comes from the Guid attribute, and
    /// it exposes only the listed interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.Guid("25FB482A-1D37-4F99-920A-EB5ECA910454")]
    public class ArrayGoodsInfoReckonClass : GarviRel.IArrayGoodsInfoReckon, GarviRel.ArrayGoodsInfoReckon
    {
        
        /// <summary>
        /// Same call shape as GetGoodsInfo on ArraryGoodsInfoClass, except that the ref parameter
        /// is a GoodsInfoReckon interface, marshaled in both directions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern bool GetGoodsInfo([System.Runtime.InteropServices.In()] int index, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref GarviRel.GoodsInfoReckon pGoodsInfo);
    }
}
