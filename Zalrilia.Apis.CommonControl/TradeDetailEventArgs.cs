/*
 * Holds two static flags shared by the whole process, and immutable event data that pairs a goods
 * item with a trade-detail type for a request to open the trade detail.
 */
using System;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    public static class ControlParamater
    {
        public static  bool TradeDetailOpened { get; set; }

        public static bool Black2White { get; set; }
    }


    public class TradeDetailEventArgs : EventArgs
        {
            QuoteGoods m_Goods;
            TradeDetailType m_Type;

            public QuoteGoods Goods
            {
                get { return m_Goods; }
            }

            public TradeDetailType Type
            {
                get { return m_Type; }
            }

            
            /// <summary>
            /// Both values are stored as given; a null goods is not rejected.
            /// </summary>
            public TradeDetailEventArgs(QuoteGoods goods, TradeDetailType type)
            {
                m_Goods = goods;
                m_Type = type;
            }

        }
}
