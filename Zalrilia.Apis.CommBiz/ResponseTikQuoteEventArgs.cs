/*
 * Event payload wrapping one TikQuote, set by the constructor and replaceable through the setter.
 * The property returns whatever was last stored, including null.
 */
using System;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommBiz
{
    /// <summary>
    /// 分时日志
    /// </summary>    
    public class ResponseTikQuoteEventArgs : EventArgs
    {
        private TikQuote m_TikPart;
        public TikQuote TikQuote
        {
            get { return m_TikPart; }
            set { m_TikPart = value; }
        }

        public ResponseTikQuoteEventArgs(TikQuote tikPart)
        {
            this.m_TikPart = tikPart;
        }
    }
}
