/*
 * Wraps a NetLinker to send quote requests and manage its connection. Servers, proxy, check code
 * and re-create flag are set on the wrapped link, Connect opens it, and Close ends it. Single
 * requests are wrapped in a one-item Rows collection and routed by their code: zero goes to
 * RequestHisQuoteData, and other values go to RequestQuoteData with that code. DateConversion
 * packs request objects into a Row by handing their string fields, in a fixed order, to
 * NetLinkerFunction.BuildRow with a request-type tag. SendNotify raises OnNotify with a
 * log-in-again message for outside subscribers.
 */
using System;
using Zalrilia.Apis.Users;
using Zalrilia.Apis.Communication;
using Zalrilia.Apis.Data;

using  GarviRel;
namespace Zalrilia.Apis.CommBiz
{
    //外部帮定行情链接，行情连接类
    public class QuoteLinker
    {
        #region 构造函数

        public QuoteLinker()
        {
            m_netLinker = new NetLinker();
            // Retry is switched on only for the linker built here. A linker assigned later through
            // NetLinker keeps its own Retry setting.
            m_netLinker.Retry = true;
        }

        #endregion

        

        #region 事件处理

        public event NotifyToService OnNotify;

        #endregion
        

        #region 连接参数

        #region 链路
        private NetLinker m_netLinker;
        /// <summary>
        /// Every member reaches the link through this property or its field. Assigning a new linker
        /// redirects all later calls, and servers, proxy and check code set earlier stay on the old
        /// object.
        /// </summary>
        public NetLinker NetLinker
        {
            get
            {
                return m_netLinker;
            }
            set
            {
                m_netLinker = value;
            }
        }
        #endregion

        public void SetServerList(ServerInfo ser)
        {
            // Each call appends to the list, and duplicates are not filtered here.
            m_netLinker.ServerList.Add(ser);
        }

        #endregion

        #region 方法
        public MiProxyAttribute Proxy
        {
            get
            {
                return m_netLinker.Proxy;
            }
            set
            {
                m_netLinker.Proxy = value;
            }
        }

        public bool IsNeedReCreate
        {
            get
            {
                return m_netLinker.IsNeedReCreate;
            }
            set
            {
                m_netLinker.IsNeedReCreate = value;
            }
        }


        public void Close()
        {
            NetLinker.Close();
        }

        #region 请求行情数据

        
        public void ReQuestMuHisQuote(ReqHisQuoteMultiLine data)
        {
            // A null request is dropped silently: nothing is sent and no error is raised.
            if (data == null)
            {
                return;           
            }
            // The request becomes a single Row and always takes the historical-quote path,
            // whatever its type.
            Rows rows = new RowsClass();
            Row row = DateConversion.ReqHisQuoteMultiLineToRow(data);
            rows.Add(row);
            NetLinker.RequestHisQuoteData(rows);

        }
        public void RequestQuoteData(ReqHisQuote reqCode, Rows rows)
        {
            if (rows == null)
            {
                return;
            }
            // For example, a reqCode equal to 0 sends rows to RequestHisQuoteData, while a value
            // of 5 calls RequestQuoteData(5, rows).
            int reqcode = (int)reqCode;
            if (reqcode == 0)
            {
                NetLinker.RequestHisQuoteData(rows);
                return;
            }
            NetLinker.RequestQuoteData(reqcode, rows);
        }
        /// <summary>
        /// 查询指定行情品种的即时行情      .
        /// </summary>
        /// <param name="reqCode"></param>  指令
        /// <param name="rows"></param>   行情数据
        public void RequestConditionVigilanceExtendInfom(ReqHisQuote reqCode, Rows rows)
        {
            if (rows == null)
            {
                return;
            }
            // Unlike the other overloads, this one never diverts code 0 to the historical path.
            // Every code, 0 included, goes to RequestQuoteData.
            NetLinker.RequestQuoteData((int)reqCode, rows);

        }

        public void RequestQuoteData(ReqHisQuote reqCode, Row row)
        {
            if (row == null)
            {
                return;
            }

            // Wrapping the single row in a new collection lets it use the same code-0 routing as
            // the Rows overload.
            Rows rows = new RowsClass();
            rows.Add(row);
            if ((int)reqCode == 0)
            {
                NetLinker.RequestHisQuoteData(rows);
                return;
            }
            NetLinker.RequestQuoteData((int)reqCode, rows);

        }
        #endregion
       
        /// <summary>
        /// 连接服务器
        /// </summary>
        public void Connect()
        {
            NetLinker.Connect();
        }

        public void SetCheckCode(string checkcode)
        {
            NetLinker.CheckCode = checkcode;
        }

        #endregion

        #region 属性

        /// <summary>
        /// 连接服务器类型
        /// </summary>
        public ServerType ServerType
        {
            get
            {
                // The cast does not check range, so an Id outside the defined ServerType values
                // gives an unnamed enum value.
                return (ServerType)NetLinker.Id;
            }
        }

        public void SendNotify()
        {
            // The null check skips raising the event when no handler is subscribed.
            if (OnNotify != null)
            {
                OnNotify.Invoke("重新登录");
            }
        }
        #endregion
    }
    /// <summary>
    /// Each builder passes fields to BuildRow in a fixed position order for its tag, so reordering
    /// them changes the Row produced.
    /// </summary>
    static class DateConversion
    {
        public static Row ReqHisQuoteTikToRow(ReqHisQuoteTik reqdata)
        {
            return NetLinkerFunction.BuildRow(RequestItemsType.RequestHisQuoteTick, new string[]{reqdata.ExchangeId,reqdata.GoodsCode,
                        reqdata.Type,});
        }
        public static Row ReqHisQuoteMultiLineToRow(ReqHisQuoteMultiLine reqdata)
        {
            return NetLinkerFunction.BuildRow(RequestItemsType.RequestHisQuoteMultiLine, new string[]{reqdata.ExchangeId,reqdata.GoodsCode,
                        reqdata.Type,reqdata.DataLen,reqdata.StartTime,reqdata.EndTime});
        }
        public static Row ReqHisQuoteSortCodeToRow(ReqHisQuoteSort reqdata)
        {
            return NetLinkerFunction.BuildRow(RequestItemsType.RequestHisQuoteSortGoodsCode, new string[]{reqdata.ExchangeId,reqdata.GoodsCode,
                        reqdata.SortType,reqdata.Column1,reqdata.Column2,reqdata.Column3});
        }
        /// <summary>
        /// This differs from the code-sort builder only in the second field, where Sort is sent
        /// instead of GoodsCode.
        /// </summary>
        public static Row ReqHisQuoteSortGroupToRow(ReqHisQuoteSort reqdata)
        {
            return NetLinkerFunction.BuildRow(RequestItemsType.RequestHisQuoteSortGoodsGroup, new string[]{reqdata.ExchangeId,reqdata.Sort,
                        reqdata.SortType,reqdata.Column1,reqdata.Column2,reqdata.Column3});
        }
        public static Row ReqHisQuoteSortGroupToRowMultiCol(ReqHisQuoteSort reqdata)
        {
            // Ten columns replace the usual three, giving thirteen strings in all.
            return NetLinkerFunction.BuildRow(RequestItemsType.RequestHisQuoteSortGoodsGroupMultiCol, new string[]{reqdata.ExchangeId,reqdata.Sort,
                        reqdata.SortType,reqdata.Column1,reqdata.Column2,reqdata.Column3,reqdata.Column4,reqdata.Column5,
                    reqdata.Column6,reqdata.Column7,reqdata.Column8,reqdata.Column9,reqdata.Column10});
        }
    }
}
