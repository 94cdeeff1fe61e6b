/*
 * Holds the item layouts for outgoing request packets. Each static property returns a dictionary
 * that maps item names to GarviRel item types, and the order of its Add calls is the order in
 * which LinkerFunction.BuildRecordSet pairs positional values with names. Each table is built on
 * the first read of its property, stored in a private static field and returned on later reads, so
 * all callers share one instance per layout, and a change made by one caller is seen by every
 * later one. Eleven layouts begin with FuncCode as an int item; the five history-quote layouts
 * begin with ExchangeId instead.
 */
using System;
using System.Collections.Generic;
using GarviRel;

namespace Zalrilia.Apis.CommBiz
{
    static class RequestItemsType
    {
        /// <summary>
        /// These are the backing caches for the properties below. Null means the table has not been
        /// built yet, and each getter fills its own field once.
        /// </summary>
        private static Dictionary<string, GarviRel.EnumDataItemType> dicRequestNewsByRolling = null;
        private static Dictionary<string, GarviRel.EnumDataItemType> dicRequestLoginItems = null;
        private static Dictionary<string, GarviRel.EnumDataItemType> dicRequestOnlyFunCode = null;
        private static Dictionary<string, GarviRel.EnumDataItemType> dicRequestCacheData = null;
        private static Dictionary<string, GarviRel.EnumDataItemType> dicRequestHisQuoteTick = null;
        private static Dictionary<string, GarviRel.EnumDataItemType> dicRequestHisQuoteMultiLine = null;
        private static Dictionary<string, GarviRel.EnumDataItemType> dicRequestHisQuoteSortGoodsCode = null;
        private static Dictionary<string, GarviRel.EnumDataItemType> dicRequestHisQuoteSortGoodsGroup = null;
        private static Dictionary<string, GarviRel.EnumDataItemType> dicRequestHisQuoteSortGoodsGroupMultiCol = null;
        private static Dictionary<string, GarviRel.EnumDataItemType> dicRequestXXDL = null;
        private static Dictionary<string, GarviRel.EnumDataItemType> dicRequestNews = null;
        private static Dictionary<string, GarviRel.EnumDataItemType> dicRequestModifyPassword = null;
        private static Dictionary<string, GarviRel.EnumDataItemType> dicRequestEconomyIndex = null;
        private static Dictionary<string, GarviRel.EnumDataItemType> dicRequestByExchangeSecCode = null;
        private static Dictionary<string, GarviRel.EnumDataItemType> dicRequestByExchangeWrtCode = null;
        private static Dictionary<string, GarviRel.EnumDataItemType> dicRequestFinanceData = null;

        /// <summary>
        /// item1：funcCode item2：uid item3：pwd item4：version
        /// </summary>
        public static Dictionary<string, GarviRel.EnumDataItemType> RequestLoginItems
        {
            get
            {
                // Six items are added. Because BuildRecordSet stops when the values run out, a
                // caller passing four values gets FuncCode, UID, PWD and Version only; RemoteIp
                // and RemotePort are filled only when six values are passed.
                if (dicRequestLoginItems == null)
                {
                    dicRequestLoginItems = new Dictionary<string, GarviRel.EnumDataItemType>();
                    // FuncCode comes first and is an int item, so the first value given to
                    // BuildRecordSet lands in it. EnumTypeToString.GetStringAppFunctionCode turns
                    // AppFunction.LogOn into "4", a string of that form.
                    dicRequestLoginItems.Add("FuncCode", EnumDataItemType.Type_INT);
                    dicRequestLoginItems.Add("UID", EnumDataItemType.Type_STRING);
                    dicRequestLoginItems.Add("PWD", EnumDataItemType.Type_STRING);
                    dicRequestLoginItems.Add("Version", EnumDataItemType.Type_STRING);
                    dicRequestLoginItems.Add("RemoteIp", EnumDataItemType.Type_STRING);
                    dicRequestLoginItems.Add("RemotePort", EnumDataItemType.Type_STRING);
                }
                return dicRequestLoginItems;
            }
        }

        /// <summary>
        /// item1：funcCode 
        /// </summary>
        public static Dictionary<string, GarviRel.EnumDataItemType> RequestOnlyFunCode
        {
            get
            {
                // This is the smallest layout, a packet carrying only the function code, so
                // BuildRecordSet reads just values[0] and ignores any further values.
                if (dicRequestOnlyFunCode == null)
                {
                    dicRequestOnlyFunCode = new Dictionary<string, GarviRel.EnumDataItemType>();
                    dicRequestOnlyFunCode.Add("FuncCode", EnumDataItemType.Type_INT);
                }
                return dicRequestOnlyFunCode;
            }
        }

        /// <summary>
        /// item1：FuncCode item2：MDATE
        /// </summary>
        public static Dictionary<string, GarviRel.EnumDataItemType> RequestCacheData
        {
            get
            {
                // MDATE follows FuncCode as a string item. The second value given to
                // BuildRecordSet becomes MDATE, and a null there is sent as an empty string.
                if (dicRequestCacheData == null)
                {
                    dicRequestCacheData = new Dictionary<string, GarviRel.EnumDataItemType>();
                    dicRequestCacheData.Add("FuncCode", EnumDataItemType.Type_INT);
                    dicRequestCacheData.Add("MDATE", EnumDataItemType.Type_STRING);
                }
                return dicRequestCacheData;
            }
        }

        public static Dictionary<string, GarviRel.EnumDataItemType> RequestFinanceData
        {
            get
            {
                // Same as RequestCacheData plus a third string item, MDATE1. When only two values
                // are given, BuildRecordSet leaves MDATE1 out of the packet rather than sending it
                // empty.
                if (dicRequestFinanceData == null)
                {
                    dicRequestFinanceData = new Dictionary<string, GarviRel.EnumDataItemType>();
                    dicRequestFinanceData.Add("FuncCode", EnumDataItemType.Type_INT);
                    dicRequestFinanceData.Add("MDATE", EnumDataItemType.Type_STRING);
                    dicRequestFinanceData.Add("MDATE1", EnumDataItemType.Type_STRING);
                }
                return dicRequestFinanceData;
            }
        }

        /// <summary>
        /// item1：FuncCode item2：Exchange item3：SecCode item4：Start item5：End
        /// </summary>
        public static Dictionary<string, GarviRel.EnumDataItemType> RequestXXDL
        {
            get
            {
                // Five items: FuncCode, then Exchange, SecCode, Start and End, all strings.
                // Positions 1 to 4 of the value array map to them in that order.
                if (dicRequestXXDL == null)
                {
                    dicRequestXXDL = new Dictionary<string, GarviRel.EnumDataItemType>();
                    dicRequestXXDL.Add("FuncCode", EnumDataItemType.Type_INT);
                    dicRequestXXDL.Add("Exchange", EnumDataItemType.Type_STRING);
                    dicRequestXXDL.Add("SecCode", EnumDataItemType.Type_STRING);
                    dicRequestXXDL.Add("Start", EnumDataItemType.Type_STRING);
                    dicRequestXXDL.Add("End", EnumDataItemType.Type_STRING);
                }
                return dicRequestXXDL;
            }
        }

        /// <summary>
        /// funcCode,lastTime
        /// </summary>
        public static Dictionary<string, GarviRel.EnumDataItemType> RequestEconomyIndex
        {
            get
            {
                // LastTime is a string item, so the time text is carried exactly as the caller
                // passes it, with null becoming empty.
                if (dicRequestEconomyIndex == null)
                {
                    dicRequestEconomyIndex = new Dictionary<string, EnumDataItemType>();
                    dicRequestEconomyIndex.Add("FuncCode", EnumDataItemType.Type_INT);
                    dicRequestEconomyIndex.Add("LastTime", EnumDataItemType.Type_STRING);
                }

                return dicRequestEconomyIndex;
            }
        }

        /// <summary>
        /// item1：FuncCode item2：Exchange item3：SecCode item4：DataLen
        /// </summary>
        public static Dictionary<string, GarviRel.EnumDataItemType> RequestNews
        {
            get
            {
                // DataLen is the only int item after FuncCode here. It is passed in as a string
                // like every value and declared as Type_INT to GarviRel.
                if (dicRequestNews == null)
                {
                    dicRequestNews = new Dictionary<string, GarviRel.EnumDataItemType>();
                    dicRequestNews.Add("FuncCode", EnumDataItemType.Type_INT);
                    dicRequestNews.Add("Exchange", EnumDataItemType.Type_STRING);
                    dicRequestNews.Add("SecCode", EnumDataItemType.Type_STRING);
                    dicRequestNews.Add("DataLen", EnumDataItemType.Type_INT);
                }
                return dicRequestNews;
            }
        }

        /// <summary>
        /// Rolling-news layout: FuncCode, ModCode, MDate, DataLen and Mark. MDate is written in
        /// mixed case, unlike MDATE in RequestCacheData, and Dictionary's default string comparer
        /// is case-sensitive, so they are different key names.
        /// </summary>
        public static Dictionary<string, GarviRel.EnumDataItemType> RequestNewsByRolling
        {
            get
            {
                if (dicRequestNewsByRolling == null)
                {
                    dicRequestNewsByRolling = new Dictionary<string, GarviRel.EnumDataItemType>();
                    dicRequestNewsByRolling.Add("FuncCode", EnumDataItemType.Type_INT);
                    dicRequestNewsByRolling.Add("ModCode", EnumDataItemType.Type_STRING);
                    dicRequestNewsByRolling.Add("MDate", EnumDataItemType.Type_STRING);
                    dicRequestNewsByRolling.Add("DataLen", EnumDataItemType.Type_INT);
                    dicRequestNewsByRolling.Add("Mark", EnumDataItemType.Type_STRING);
                }
                return dicRequestNewsByRolling;
            }
        }

        /// <summary>
        /// item1：FuncCode item2：Exchange item3：SecCode
        /// </summary>
        public static Dictionary<string, GarviRel.EnumDataItemType> RequestByExchangeSecCode
        {
            get
            {
                // Three items. This layout has no range or length item, so a fourth value passed
                // to BuildRecordSet is ignored.
                if (dicRequestByExchangeSecCode == null)
                {
                    dicRequestByExchangeSecCode = new Dictionary<string, GarviRel.EnumDataItemType>();
                    dicRequestByExchangeSecCode.Add("FuncCode", EnumDataItemType.Type_INT);
                    dicRequestByExchangeSecCode.Add("Exchange", EnumDataItemType.Type_STRING);
                    dicRequestByExchangeSecCode.Add("SecCode", EnumDataItemType.Type_STRING);
                }
                return dicRequestByExchangeSecCode;
            }
        }

        /// <summary>
        /// item1：funcCode item2：Exchange item3：WrtCodes
        /// </summary>
        public static Dictionary<string, GarviRel.EnumDataItemType> RequestByExchangeWrtCodes
        {
            get
            {
                // Backed by dicRequestByExchangeWrtCode. The third item, WrtCodes, is a single
                // string item that holds the whole third value.
                if (dicRequestByExchangeWrtCode == null)
                {
                    dicRequestByExchangeWrtCode = new Dictionary<string, GarviRel.EnumDataItemType>();
                    dicRequestByExchangeWrtCode.Add("FuncCode", EnumDataItemType.Type_INT);
                    dicRequestByExchangeWrtCode.Add("Exchange", EnumDataItemType.Type_STRING);
                    dicRequestByExchangeWrtCode.Add("WrtCodes", EnumDataItemType.Type_STRING);
                }
                return dicRequestByExchangeWrtCode;
            }
        }

        /// <summary>
        /// item1：FuncCode item2：UID item3：OLDPWD item4：NEWPWD
        /// </summary>
        public static Dictionary<string, GarviRel.EnumDataItemType> RequestModifyPassword
        {
            get
            {
                // UID, OLDPWD and NEWPWD follow FuncCode as strings, in that order, so the old
                // password must be the third value and the new one the fourth; swapping them swaps
                // the items in the packet.
                if (dicRequestModifyPassword == null)
                {
                    dicRequestModifyPassword = new Dictionary<string, GarviRel.EnumDataItemType>();
                    dicRequestModifyPassword.Add("FuncCode", EnumDataItemType.Type_INT);
                    dicRequestModifyPassword.Add("UID", EnumDataItemType.Type_STRING);
                    dicRequestModifyPassword.Add("OLDPWD", EnumDataItemType.Type_STRING);
                    dicRequestModifyPassword.Add("NEWPWD", EnumDataItemType.Type_STRING);
                }
                return dicRequestModifyPassword;
            }
        }

        /// <summary>
        /// item1:ExchangeId item2：GoodsCode item3: Type
        /// </summary>
        public static Dictionary<string, GarviRel.EnumDataItemType> RequestHisQuoteTick
        {
            get
            {
                // Unlike the FuncCode layouts, this one starts with ExchangeId, so the packet
                // built from it has no function code item. ExchangeId is a string item here.
                if (dicRequestHisQuoteTick == null)
                {
                    dicRequestHisQuoteTick = new Dictionary<string, GarviRel.EnumDataItemType>();
                    dicRequestHisQuoteTick.Add("ExchangeId", EnumDataItemType.Type_STRING);
                    dicRequestHisQuoteTick.Add("GoodsCode", EnumDataItemType.Type_STRING);
                    // Type is a char item. EnumTypeToString.GetStringQuoteHistoryRequestType
                    // yields a one-character string, which is a value of that shape.
                    dicRequestHisQuoteTick.Add("Type", EnumDataItemType.Type_CHAR);
                }
                return dicRequestHisQuoteTick;
            }
        }

        /// <summary>
        /// 根据时间段请求多行数据数据
        /// item1：ExchangeId item2：GoodsCode item3:Type item4:DataLen item5:StartTime item6:EndTime
        /// </summary>
        public static Dictionary<string, GarviRel.EnumDataItemType> RequestHisQuoteMultiLine
        {
            get
            {
                if (dicRequestHisQuoteMultiLine == null)
                {
                    dicRequestHisQuoteMultiLine = new Dictionary<string, GarviRel.EnumDataItemType>();
                    // ExchangeId is a char item in this layout, while RequestHisQuoteTick declares
                    // it as a string. The value is given as a string either way; the item type
                    // chosen here is what GarviRel is told.
                    dicRequestHisQuoteMultiLine.Add("ExchangeId", EnumDataItemType.Type_CHAR);
                    dicRequestHisQuoteMultiLine.Add("GoodsCode", EnumDataItemType.Type_STRING);
                    dicRequestHisQuoteMultiLine.Add("Type", EnumDataItemType.Type_CHAR);
                    // DataLen, StartTime and EndTime are int items. ReqHisQuoteMultiLine holds the
                    // same three as strings, which BuildRecordSet passes through unchanged under
                    // these types.
                    dicRequestHisQuoteMultiLine.Add("DataLen", EnumDataItemType.Type_INT);
                    dicRequestHisQuoteMultiLine.Add("StartTime", EnumDataItemType.Type_INT);
                    dicRequestHisQuoteMultiLine.Add("EndTime", EnumDataItemType.Type_INT);
                }
                return dicRequestHisQuoteMultiLine;
            }
        }

        /// <summary>
        /// 请求分时请求,根据指定的GoodsCode进行排序
        /// item1:ExchangeId item2:GoodsCode item3:Type item4:Column1 item5:Column2 item6:Column3
        /// </summary>
        public static Dictionary<string, GarviRel.EnumDataItemType> RequestHisQuoteSortGoodsCode
        {
            get
            {
                // Six items: ExchangeId and Type as chars, GoodsCode as a string, then three int
                // sort columns whose names match ReqHisQuoteSort.Column1 to Column3.
                if (dicRequestHisQuoteSortGoodsCode == null)
                {
                    dicRequestHisQuoteSortGoodsCode = new Dictionary<string, GarviRel.EnumDataItemType>();
                    dicRequestHisQuoteSortGoodsCode.Add("ExchangeId", EnumDataItemType.Type_CHAR);
                    dicRequestHisQuoteSortGoodsCode.Add("GoodsCode", EnumDataItemType.Type_STRING);
                    dicRequestHisQuoteSortGoodsCode.Add("Type", EnumDataItemType.Type_CHAR);
                    dicRequestHisQuoteSortGoodsCode.Add("Column1", EnumDataItemType.Type_INT);
                    dicRequestHisQuoteSortGoodsCode.Add("Column2", EnumDataItemType.Type_INT);
                    dicRequestHisQuoteSortGoodsCode.Add("Column3", EnumDataItemType.Type_INT);
                }
                return dicRequestHisQuoteSortGoodsCode;
            }
        }

        /// <summary>
        /// 请求分时请求,根据指定的商品分组排序
        /// item1:ExchangeId item2:GoodsGroup item3:Type item4:Column1 item5:Column2 item6:Column3
        /// </summary>
        public static Dictionary<string, GarviRel.EnumDataItemType> RequestHisQuoteSortGoodsGroup
        {
            get
            {
                if (dicRequestHisQuoteSortGoodsGroup == null)
                {
                    dicRequestHisQuoteSortGoodsGroup = new Dictionary<string, GarviRel.EnumDataItemType>();
                    dicRequestHisQuoteSortGoodsGroup.Add("ExchangeId", EnumDataItemType.Type_CHAR);
                    // The key added is GoodsGroupId, a char item, in the position where the
                    // GoodsCode layout has GoodsCode. Since BuildRecordSet pairs by position, the
                    // second value goes here whatever the caller meant it to be.
                    dicRequestHisQuoteSortGoodsGroup.Add("GoodsGroupId", EnumDataItemType.Type_CHAR);
                    dicRequestHisQuoteSortGoodsGroup.Add("Type", EnumDataItemType.Type_CHAR);
                    dicRequestHisQuoteSortGoodsGroup.Add("Column1", EnumDataItemType.Type_INT);
                    dicRequestHisQuoteSortGoodsGroup.Add("Column2", EnumDataItemType.Type_INT);
                    dicRequestHisQuoteSortGoodsGroup.Add("Column3", EnumDataItemType.Type_INT);
                }
                return dicRequestHisQuoteSortGoodsGroup;
            }
        }

        /// <summary>
        /// 请求分时请求,根据指定的商品分组排序
        /// item1:ExchangeId item2:GoodsGroup item3:Type item4:Column1 item5:Column2 Column3 Column4 Column5 Column6 Column7 Column8 Column9 Column10
        /// </summary>
        public static Dictionary<string, GarviRel.EnumDataItemType> RequestHisQuoteSortGoodsGroupMultiCol
        {
            get
            {
                // Same first three items as RequestHisQuoteSortGoodsGroup, then ten int columns,
                // Column1 to Column10, making thirteen items in all. A caller passing six values
                // gets only Column1 to Column3, as in the single-column group layout.
                if (dicRequestHisQuoteSortGoodsGroupMultiCol == null)
                {
                    dicRequestHisQuoteSortGoodsGroupMultiCol = new Dictionary<string, GarviRel.EnumDataItemType>();
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("ExchangeId", EnumDataItemType.Type_CHAR);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("GoodsGroupId", EnumDataItemType.Type_CHAR);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Type", EnumDataItemType.Type_CHAR);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Column1", EnumDataItemType.Type_INT);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Column2", EnumDataItemType.Type_INT);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Column3", EnumDataItemType.Type_INT);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Column4", EnumDataItemType.Type_INT);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Column5", EnumDataItemType.Type_INT);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Column6", EnumDataItemType.Type_INT);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Column7", EnumDataItemType.Type_INT);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Column8", EnumDataItemType.Type_INT);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Column9", EnumDataItemType.Type_INT);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Column10", EnumDataItemType.Type_INT);
                }
                return dicRequestHisQuoteSortGoodsGroupMultiCol;
            }
        }
    }
}
