using System;
using System.Collections.Generic;
using Zalrilia.Apis.Communication;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Data.CommResponse;
using Zalrilia.Diagnostics;
using GarviRel;

namespace Zalrilia.Apis.CommBiz
{
    /// <summary>
    /// 连接的创建与关闭, 业务应答的分派, 网络状态和行情的通知
    /// </summary>
    public static partial class LinkerManager
    {
        /// <summary>代理服务器</summary>
        private static MiProxyAttribute _Proxy = null;

        /// <summary>行情验证码, 来自登录应答的HqCheck</summary>
        private static string m_HQCheckCode = string.Empty;

        /// <summary>已重发登录, 等待服务器列表重建行情连接</summary>
        private static bool IsReSendedLogin = false;

        /// <summary>业务应答</summary>
        private static EventHandler<ResponseEventArgs> m_Response = delegate { };

        /// <summary>历史行情应答</summary>
        private static EventHandler<ResponseEventArgs> m_HisQuoteResponse;

        /// <summary>行情控制信号</summary>
        private static EventHandler<QuoteControlMessageEventArgs> m_QuoteControl;

        /// <summary>结算价信号</summary>
        private static EventHandler<QuoteControlMessageEventArgs> m_QuoteSettlement;

        /// <summary>
        /// 业务应答: 数据应答, 登录结果(LogOnState), 修改密码结果(ModifyPasswordState)
        /// </summary>
        public static event EventHandler<ResponseEventArgs> Response
        {
            add { m_Response += value; }
            remove { m_Response -= value; }
        }

        /// <summary>
        /// 历史行情应答, Data为原始数据包
        /// </summary>
        public static event EventHandler<ResponseEventArgs> HisQuoteResponse
        {
            add { m_HisQuoteResponse += value; }
            remove { m_HisQuoteResponse -= value; }
        }

        /// <summary>
        /// 行情控制信号(开盘, 启动完成)
        /// </summary>
        public static event EventHandler<QuoteControlMessageEventArgs> QuoteControl
        {
            add { m_QuoteControl += value; }
            remove { m_QuoteControl -= value; }
        }

        /// <summary>
        /// 结算价信号
        /// </summary>
        public static event EventHandler<QuoteControlMessageEventArgs> QuoteSettlement
        {
            add { m_QuoteSettlement += value; }
            remove { m_QuoteSettlement -= value; }
        }

        /// <summary>
        /// 连接状态
        /// </summary>
        public static event EventHandler<ClientNetEventArgs> NetEvents;

        /// <summary>
        /// 临时连接的登录应答
        /// </summary>
        public static event EventHandler TempResponse;

        /// <summary>
        /// 实时行情
        /// </summary>
        public static event EventHandler<ResponseTikQuoteEventArgs> TikQuoteResponse;

        #region 连接

        /// <summary>
        /// 创建业务连接, 连到程序设置中的接入服务器(地址:端口). 连接有效时NetEvents发出Connected,
        /// 然后调用Login登录.
        /// </summary>
        public static void CreateAppLink()
        {
            string server = Properties.Settings.Default.AccessServer;
            int index = server.LastIndexOf(':');
            ServerInfo si = new ServerInfo(ServerType.Transaction, server.Substring(0, index), short.Parse(server.Substring(index + 1)), ServerLevel.Main);
            si.Name = "接入服务器";
            AppLink = new AppLinker();
            InitAppLinker(AppLink, si, new EventHandler<Communication.ResponseEventArgs>(AppLink_Response));
            AppLink.Connect();
        }

        /// <summary>
        /// 创建临时连接(密码服务器)
        /// </summary>
        public static void CreateTempAppLink(ServerInfo server)
        {
            CloseTempLinke();
            TempAppLink = new AppLinker();
            InitAppLinker(TempAppLink, server, new EventHandler<Communication.ResponseEventArgs>(TempAppLink_Response));
            TempAppLink.Connect();
        }

        private static void InitAppLinker(AppLinker link, ServerInfo server, EventHandler<Communication.ResponseEventArgs> response)
        {
            link.Netlinker.ServerList.Add(server);
            if (_Proxy != null)
                link.Proxy = _Proxy;
            link.Netlinker.NetEvents += new EventHandler<NetEventsEventArgs>(netLinkers_NetMaintainMsg);
            link.Netlinker.Response += response;
        }

        /// <summary>
        /// 关闭临时连接
        /// </summary>
        public static void CloseTempLinke()
        {
            if (TempAppLink != null)
            {
                TempAppLink.Netlinker.NetEvents -= new EventHandler<NetEventsEventArgs>(netLinkers_NetMaintainMsg);
                TempAppLink.Netlinker.Response -= new EventHandler<Communication.ResponseEventArgs>(TempAppLink_Response);
                TempAppLink.Close();
                lock (linkerStatus)
                {
                    linkerStatus.Remove(TempAppLink.Netlinker.Id);
                }
                TempAppLink = null;
            }
        }

        /// <summary>
        /// 关闭所有连接
        /// </summary>
        public static void CloseAllLinker()
        {
            foreach (QuoteLinker ql in netlinkerList.Values)
            {
                CloseQuoteLinker(ql);
            }
            netlinkerList.Clear();
            if (AppLink != null)
            {
                AppLink.Netlinker.NetEvents -= new EventHandler<NetEventsEventArgs>(netLinkers_NetMaintainMsg);
                AppLink.Netlinker.Response -= new EventHandler<Communication.ResponseEventArgs>(AppLink_Response);
                AppLink.Close();
                AppLink = null;
            }
            CloseTempLinke();
            lock (linkerStatus)
            {
                linkerStatus.Clear();
            }
            lock (OutTimeQuoteLinker)
            {
                OutTimeQuoteLinker.Clear();
            }
        }

        /// <summary>
        /// 创建并连接一条行情连接
        /// </summary>
        private static QuoteLinker CreateQuoteLinker(List<ServerInfo> servers)
        {
            QuoteLinker ql = new QuoteLinker();
            // Cleared so that the next server-list reply leaves this linker alone
            // unless the flag is set again.
            ql.IsNeedReCreate = false;
            foreach (ServerInfo serinfo in servers)
            {
                ql.NetLinker.ServerList.Add(serinfo);
            }
            if (_Proxy != null)
                ql.Proxy = _Proxy;
            // Proxy, check code and handlers are all set before Connect, so no
            // event raised while connecting goes unhandled.
            ql.SetCheckCode(m_HQCheckCode);
            ql.NetLinker.TakeLinkCount = 0;

            ql.NetLinker.NetEvents += new EventHandler<NetEventsEventArgs>(netLinkers_NetMaintainMsg);
            ql.NetLinker.Quote += new EventHandler<QuoteTickEventArgs>(netLinkers_QuoteMsg);
            ql.NetLinker.HistoryQuoteReceive += new EventHandler<HistoryQuoteEventArgs>(netLinkers_HisQuoteMsg);
            ql.NetLinker.QuoteControl += new EventHandler<QuoteControlEventArgs>(netLinkers_QuoteCtrlMsg);
            ql.NetLinker.QuoteControl2 += new EventHandler<QuoteControlPriecEventArgs>(NetLinker_QuoteControl2);
            ql.NetLinker.Response += new EventHandler<Communication.ResponseEventArgs>(QuoteLink_Response);
            ql.Connect();
            return ql;
        }

        /// <summary>
        /// 关闭一条行情连接
        /// </summary>
        private static void CloseQuoteLinker(QuoteLinker ql)
        {
            // Every handler is detached before Close. Otherwise the closed linker
            // keeps references to these handlers, and any event it raises later still
            // reaches this manager.
            ql.NetLinker.NetEvents -= new EventHandler<NetEventsEventArgs>(netLinkers_NetMaintainMsg);
            ql.NetLinker.Quote -= new EventHandler<QuoteTickEventArgs>(netLinkers_QuoteMsg);
            ql.NetLinker.HistoryQuoteReceive -= new EventHandler<HistoryQuoteEventArgs>(netLinkers_HisQuoteMsg);
            ql.NetLinker.QuoteControl -= new EventHandler<QuoteControlEventArgs>(netLinkers_QuoteCtrlMsg);
            ql.NetLinker.QuoteControl2 -= new EventHandler<QuoteControlPriecEventArgs>(NetLinker_QuoteControl2);
            ql.NetLinker.Response -= new EventHandler<Communication.ResponseEventArgs>(QuoteLink_Response);
            ql.Close();
        }

        #endregion

        #region 密码

        /// <summary>
        /// 业务连接是否有效
        /// </summary>
        public static bool IsEnabled()
        {
            return AppLink != null && AppLink.IsEnabled();
        }

        /// <summary>
        /// 旧密码是否与登录密码一致
        /// </summary>
        public static bool IsPassWord(string oldPassword)
        {
            return AppLink.IsPassWord(oldPassword);
        }

        /// <summary>
        /// 修改密码, 结果由Response(Transaction, 38, ModifyPasswordState)返回
        /// </summary>
        public static void ModifyPassword(string userName, string oldPassword, string newPassword)
        {
            AppLink.ModifyPassword(userName, oldPassword, newPassword);
        }

        /// <summary>
        /// 在临时连接上修改密码, 结果由Response(AccessServer, 38, ModifyPasswordState)返回
        /// </summary>
        public static void ModifyTempServerPassWord(string userName, string oldPassword, string newPassword)
        {
            if (TempAppLink != null)
            {
                TempAppLink.ModifyPassword(userName, oldPassword, newPassword);
            }
        }

        #endregion

        #region 应答

        /// <summary>
        /// 按功能号分派业务连接的应答
        /// </summary>
        private static void AppLink_Response(object sender, Communication.ResponseEventArgs e)
        {
            switch ((AppFunction)e.FunctionCode)
            {
                case AppFunction.LogOn:
                    ResponseRepeat(e);
                    break;
                case AppFunction.ModifyPassword:
                    ResponseModifyPassword(AppLink, ServerType.Transaction, e);
                    break;
                case AppFunction.FactorContent:
                    ResponseFactorContent(e);
                    break;
                case AppFunction.FactorOption:
                    ResponseFactorOption(e);
                    break;
                case AppFunction.ReqDataDistllContent:
                    ResponseDistllContent(e);
                    break;
                case AppFunction.InformationMineReright:
                    ResponseMineReright(e);
                    break;
                case AppFunction.InformationMine:
                case AppFunction.InformationMineSimply:
                    ResponseMine(e);
                    break;
                case AppFunction.RollingNews:
                    ResponseRollingNews(e);
                    break;
                case AppFunction.NewsList:
                case AppFunction.CompanyNews:
                case AppFunction.FinanceNews:
                    ResponseNews(e);
                    break;
                default:
                    // 列表和缓存数据
                    ResponseCache(e);
                    break;
            }
        }

        /// <summary>
        /// 临时连接的应答: 登录应答发出TempResponse, 修改密码应答发出Response
        /// </summary>
        private static void TempAppLink_Response(object sender, Communication.ResponseEventArgs e)
        {
            if (e.FunctionCode == (int)AppFunction.LogOn)
            {
                if (TempResponse != null)
                    TempResponse(null, EventArgs.Empty);
            }
            else if (e.FunctionCode == (int)AppFunction.ModifyPassword)
            {
                ResponseModifyPassword(TempAppLink, ServerType.AccessServer, e);
            }
        }

        /// <summary>
        /// 修改密码应答, RetCode为ModifyPasswordState. 成功时连接改用新密码重登录.
        /// </summary>
        private static void ResponseModifyPassword(AppLinker link, ServerType serverType, Communication.ResponseEventArgs e)
        {
            GarviRel.Items pCommItems;
            GarviRel.Item pCommItem;
            e.RecordSet.GetItems(out pCommItems);
            int retCode = (int)ModifyPasswordState.Failure;
            if (pCommItems.GetItemByKey("RetCode", out pCommItem))
            {
                int.TryParse(pCommItem.Value, out retCode);
            }
            ModifyPasswordState state = (ModifyPasswordState)retCode;
            if (state == ModifyPasswordState.Success && link != null)
            {
                link.SetNewPassWord();
            }
            m_Response(null, new ResponseEventArgs(serverType, e.FunctionCode, state));
        }

        /// <summary>
        /// 登录应答中的权限
        /// </summary>
        private static void ReadPremission(GarviRel.Items pCommItems)
        {
            GarviRel.Item pCommItem;
            if (pCommItems.GetItemByKey("QuotePremission", out pCommItem))
                PremissionHelper.QuotePremission = pCommItem.Value;
            if (pCommItems.GetItemByKey("RollingNewsPremission", out pCommItem))
                PremissionHelper.RollingNewsPremission = pCommItem.Value;
            if (pCommItems.GetItemByKey("NominalNewsPremission", out pCommItem))
                PremissionHelper.NominalNewsPremission = pCommItem.Value;
            if (pCommItems.GetItemByKey("ModulePremission", out pCommItem))
                PremissionHelper.ModulePremission = pCommItem.Value;
            if (pCommItems.GetItemByKey("UserGroupCode", out pCommItem))
                PremissionHelper.UserGroupCode = pCommItem.Value;
            int moduleState;
            if (pCommItems.GetItemByKey("ModuleState", out pCommItem) && int.TryParse(pCommItem.Value, out moduleState))
                PremissionHelper.ModuleState = (ModuleState)moduleState;
        }

        #endregion

        #region 网络状态及实时行情

        /// <summary>
        /// 连接状态: 记录linkerStatus, 行情连接试完所有服务器仍连不上时记入OutTimeQuoteLinker并重新登录
        /// 以重建该连接, 然后发出NetEvents.
        /// </summary>
        private static void netLinkers_NetMaintainMsg(object sender, NetEventsEventArgs e)
        {
            NetLinker linker = (NetLinker)sender;
            // A disabled link may not know its endpoint, so its first server stands in.
            ServerInfo server = e.ServerInfo;
            if (server == null && linker.ServerList.Count > 0)
                server = linker.ServerList[0];
            bool enabled = e.Code == (int)NetEventType.Enabled;
            ClientNetState state = (ClientNetState)e.Code;
            lock (linkerStatus)
            {
                LinkerStatus last;
                linkerStatus.TryGetValue(linker.Id, out last);
                if (enabled && last != null && !last.IsEnabled)
                    state = ClientNetState.ReConnected;
                else if (e.Code == (int)NetEventType.Disabled && last == null)
                    state = ClientNetState.ConnectFault;
                if (server != null)
                    linkerStatus[linker.Id] = new LinkerStatus(server.Name, server.Address, server.Port.ToString(), enabled);
            }

            bool isQuoteLink = (AppLink == null || linker != AppLink.Netlinker)
                && (TempAppLink == null || linker != TempAppLink.Netlinker);
            if (isQuoteLink && e.Code == (int)NetEventType.Disabled && linker.TakeLinkCount >= linker.MaxLinkCount)
            {
                AddinConsole.FileLog.Write(linker.Id + "号行情连接超时");
                lock (OutTimeQuoteLinker)
                {
                    OutTimeQuoteLinker[linker.Id] = server != null ? server.Name : linker.Id.ToString();
                }
                linker.IsNeedReCreate = true;
                state = ClientNetState.TimeOut;
                if (!IsReSendedLogin && AppLink != null)
                {
                    IsReSendedLogin = true;
                    AppLink.Netlinker.ReLogin();
                }
            }

            // 行情连接可用后请求它的交易日; 重连后再订阅可显示品种(旧连接上的订阅已失效)
            if (isQuoteLink && enabled)
                RequestExchangeDate((ServerType)linker.Id);
            if (isQuoteLink && state == ClientNetState.ReConnected && QuoteCategoryManager.VisibleGoods != null)
                RequestNotifyQuote(QuoteCategoryManager.VisibleGoods);

            if (NetEvents != null)
                NetEvents(null, new ClientNetEventArgs(server, state));
        }

        /// <summary>
        /// 实时行情: 更新行情列表中的商品, 然后发出TikQuoteResponse
        /// </summary>
        private static void netLinkers_QuoteMsg(object sender, QuoteTickEventArgs e)
        {
            TikQuote tikQuote = ComboTikQuote(e.Quote);
            if (QuoteCategoryManager.VisibleGoods != null)
            {
                for (int j = 0; j < QuoteCategoryManager.VisibleGoods.Count; j++)
                {
                    QuoteGoods goods = QuoteCategoryManager.VisibleGoods[j];
                    if (goods.Id == tikQuote.Goods.Id)
                    {
                        goods.UpdateTikQuote(tikQuote);
                    }
                }
            }
            if (TikQuoteResponse != null)
                TikQuoteResponse(null, new ResponseTikQuoteEventArgs(tikQuote));
        }

        #endregion
    }
}
