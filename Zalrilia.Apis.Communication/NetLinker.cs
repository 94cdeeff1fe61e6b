/*
 * Wraps the GarviRel client object welvazaTrader in a component that connects to a list of main
 * and backup servers, logs on or validates, and passes the client's callbacks on as .NET events.
 * Connect registers every ServerList entry as a host and opens a session. Status callbacks arrive
 * in WelvazaTrader_ErrorMsg, which either raises an Enabled notification or sends the login or
 * check-code packet through SendNetLinkerEnablePacket. Requests start a 180-second receive timer
 * that any reply or quote stops; when it fires, the enable packet is sent again, and lost-server
 * or failed-validation statuses schedule the same resend after 5 seconds. Enabled becomes true
 * only on a logon reply for links 0 and 12 or on ValidateSuccess, and RequestData and RequestApp
 * send nothing before that.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Timers;
using Zalrilia.Apis.Data;
using GarviRel;
using Zalrilia.Diagnostics;
using System.Runtime.InteropServices;

namespace Zalrilia.Apis.Communication
{
    /// <summary>
    /// 链路连接类，允许网络断线时自动重新连接网络
    /// </summary>
    public partial class NetLinker : System.ComponentModel.Component
    {
        /// <summary>
        /// Ids 0 and 12 are checked throughout: links with these Ids log on with credentials, get
        /// no receive timer, ignore IsNeedReCreate writes and are skipped by ConnectTimer_Elapsed,
        /// while every other Id sends the check code instead.
        /// </summary>
        private const int Application = 0;//服务器连接对象
        private const int ModifyPassWordLinker = 12;//改密码链路
        /// <summary>
        /// Milliseconds for the receive timer: 180000 ms is 3 minutes between resends of the enable
        /// packet while no reply arrives.
        /// </summary>
        private const int connectTimerInterval = 180000;//超时时间

        /// <summary>
        /// These static objects serve only as keys into each instance's own Events handler list, so
        /// sharing them across instances does not share subscribers; each event below uses one key.
        /// </summary>
        static object response = new object();
        static object netEvents = new object();
        static object quote = new object();
        static object historyQuoteResponse = new object();
        static object quoteControl = new object();
        static object quoteControl2 = new object();

        private Collection<ServerInfo> m_ServerList = new Collection<ServerInfo>();
        private System.Timers.Timer recievePackgeTimer;
        /// <summary>
        /// Holds the relogin record set (reLoginFlag 1) built by Login(userName, ...) or
        /// SetNewPassWord; ReLogin and SendNetLinkerEnablePacket resend it.
        /// </summary>
        private GarviRel.RecordSet m_Credential;//身份验证
        private GarviRel.RecordSet m_CredentialLogOut;//身份验证
        /// <summary>
        /// Created once by TimeoutReConnection; it acts as a single 5-second delay because its
        /// handler disables it, and StopPackgeTimer also cancels it.
        /// </summary>
        private System.Timers.Timer TimeOut;//重新登录

        private GarviRel.WELVAZATradeAPIClass welvazaTrader;

        /// <summary>
        /// The ServerList entry matching the client's remote address at the last status change or
        /// reply, or null when no entry matches; it is the server passed in every NetEvents
        /// notification.
        /// </summary>
        private ServerInfo currentServerInfo = null;//当前连接服务器对象
        private ServerInfo m_ConnectedEndPoint = null;
        /// <summary>
        /// Static, so every NetLinker sees one value; once true, a Connected status on link 0 goes
        /// to SendNetLinkerEnablePacket instead of raising Enabled.
        /// </summary>
        private static bool applicotionLogOn = false;
        /// <summary>
        /// Assigned in AddHost from each server's ServerType, so the last ServerList entry decides
        /// it; it stays 0, the application Id, until Connect runs.
        /// </summary>
        private int m_Id = 0;
        private bool m_Enabled = false;
        private string m_checkCode = null; //验证码
        /// <summary>
        /// Filled in Connect as twice the server count, e.g. 3 servers give 6; it is only read
        /// through MaxLinkCount here.
        /// </summary>
        private int m_MaxLinkCount = 0;//服务器总台数 * 2
        /// <summary>
        /// Incremented in the Disconnect status handler when NET_MSGINFO is "-3"; callers read and
        /// reset it through TakeLinkCount.
        /// </summary>
        private int m_takelinkCount = 0;//登录不了的次数
        private bool m_IsNeedReCreate = false;

        #region 公开过程 : 断线时再请求.

        #region properties

        /// <summary>
        /// 登录账户
        /// </summary>
        public GarviRel.RecordSet Credential
        {
            get { return m_Credential; }
            set { m_Credential = value; }
        }

        /// <summary>
        /// 登出的账户
        /// </summary>
        public GarviRel.RecordSet CredentialLogOut
        {
            get { return m_CredentialLogOut; }
            set { m_CredentialLogOut = value; }
        }

        public static bool ApplicotionLogOn
        {
            get { return NetLinker.applicotionLogOn; }
            set { NetLinker.applicotionLogOn = value; }
        }

        /// <summary>
        /// 可用服务器列表，链路自动连接此列表服务器
        /// </summary>
        public Collection<ServerInfo> ServerList
        {
            get { return m_ServerList; }
        }

        /// <summary>
        /// 连接最后开放端点 和ServerList包含
        /// </summary>
        public ServerInfo ConnectedEndPoint
        {
            get { return m_ConnectedEndPoint; }
        }

        /// <summary>
        /// 链路Id
        /// </summary>
        public int Id
        {
            get { return m_Id; }
        }

        /// <summary>
        /// 指示链路是否可用.
        /// </summary>
        public bool Enabled
        {
            get { return m_Enabled; }
        }

        /// <summary>
        /// 验证码
        /// </summary>
        public string CheckCode
        {
            get { return m_checkCode; }
            set { m_checkCode = value; }
        }

        /// <summary>
        /// 服务器台数 * 2 
        /// </summary>
        public int MaxLinkCount
        {
            get { return m_MaxLinkCount; }
        }

        /// <summary>
        /// 已经尝试链接次数
        /// </summary>
        public int TakeLinkCount
        {
            get { return m_takelinkCount; }
            set { m_takelinkCount = value; }
        }

        /// <summary>
        /// 登录链路不可用，是否需要重现创建链路
        /// </summary>
        public bool IsNeedReCreate
        {
            get { return m_IsNeedReCreate; }
            // Writes are dropped while Id is 0 or 12, so the flag stays false on those links;
            // because Id is 0 until AddHost runs, a write made before Connect is dropped as well.
            set
            {
                // app链路 和改密码链路不需要重现创建
                if (this.Id != NetLinker.Application &&
                    this.Id != NetLinker.ModifyPassWordLinker)
                {
                    m_IsNeedReCreate = value;
                }
            }
        }
        /// <summary>
        /// Raised from WelvazaTrader_Response with each reply's function code and record set, after
        /// the receive timer has been stopped.
        /// </summary>
        public event EventHandler<ResponseEventArgs> Response
        {
            add { Events.AddHandler(NetLinker.response, value); }
            remove { Events.RemoveHandler(NetLinker.response, value); }
        }

        /// <summary>
        /// Carries a NetEventType value as int plus the matched server; only ResponseNetEvents
        /// raises it.
        /// </summary>
        public event EventHandler<NetEventsEventArgs> NetEvents
        {
            add { Events.AddHandler(NetLinker.netEvents, value); }
            remove { Events.RemoveHandler(NetLinker.netEvents, value); }
        }

        public event EventHandler<QuoteTickEventArgs> Quote
        {
            add { Events.AddHandler(NetLinker.quote, value); }
            remove { Events.RemoveHandler(NetLinker.quote, value); }
        }

        /// <summary>
        /// 历史行情响应
        /// </summary>
        public event EventHandler<HistoryQuoteEventArgs> HistoryQuoteReceive
        {
            add { Events.AddHandler(NetLinker.historyQuoteResponse, value); }
            remove { Events.RemoveHandler(NetLinker.historyQuoteResponse, value); }
        }

        /// <summary>
        /// 行情变盘数据通知
        /// </summary>
        public event EventHandler<QuoteControlEventArgs> QuoteControl
        {
            add { Events.AddHandler(NetLinker.quoteControl, value); }
            remove { Events.RemoveHandler(NetLinker.quoteControl, value); }
        }
        /// <summary>
        /// Raised under quoteControl2Lock, so concurrent callbacks reach subscribers one at a time.
        /// </summary>
        public event EventHandler<QuoteControlPriecEventArgs> QuoteControl2
        {
            add { Events.AddHandler(NetLinker.quoteControl2, value); }
            remove { Events.RemoveHandler(NetLinker.quoteControl2, value); }
        }

        /// <summary>
        /// 代理功能
        /// </summary>
        public GarviRel.MiProxyAttribute Proxy
        {
            get
            {
                // Reads straight through welvazaTrader, so the client object must exist before
                // this property is used.
                return welvazaTrader.MiProxyAttribute;
            }
            set
            {
                welvazaTrader.MiProxyAttribute = value;
            }
        }

        #endregion

        /// <summary>
        /// 初始化默认链路
        /// </summary>
        public NetLinker()
        {
            InitLinker();
        }

        /// <summary>
        /// 重新创建链路
        /// </summary>
        public void ReInitLinker()
        {
            InitLinker();
        }

        /// <summary>
        /// 重新登录
        /// </summary>
        public void ReLogin()
        {
            // Only links 0 and 12 resend m_Credential, which is the relogin set, so the server
            // receives reLoginFlag 1; before Login(userName, ...) has run the credential is null
            // and Login(RecordSet) returns without sending.
            if (this.Id == Application || this.Id == NetLinker.ModifyPassWordLinker)
                Login(m_Credential);
        }

        #region method

        /// <summary>
        /// Call after ServerList is filled; as side effects it sets Id and MaxLinkCount, and the
        /// Connected status that follows drives logon or validation.
        /// </summary>
        public void Connect()
        {

            // Returns silently when there is no client object, so no Disabled event is raised in
            // that case.
            if (welvazaTrader == null) return;

            // 清理Host
            welvazaTrader.ClearHost();

            // 要确保ServerList有值
            if (ServerList == null || ServerList.Count == 0)
            {
                throw new InvalidOperationException("请先设置准备连接的服务器列表[ServerList].");
            }

            // 设置源服务器
            AddHost();

            // 设置链路最大次数
            m_MaxLinkCount = ServerList.Count * 2;

            // A failed session creation is reported as Disabled right away. Success is reported
            // later through WelvazaTrader_ErrorMsg with Connected.
            if (!welvazaTrader.CreateSession())
                ResponseNetEvents(NetEventType.Disabled);
        }

        /// <summary>
        /// 组合服务器链路
        /// </summary>
        private void AddHost()
        {
            // Connect checks the list before calling this, so the guard comes into play when
            // ConnectTimer_Elapsed calls AddHost directly.
            if (ServerList.Count == 0)
                throw new ArgumentNullException("没有设置链路地址");

            // 根据输入的服务器队列拼接链路
            foreach (ServerInfo ser in this.ServerList)
            {
                // Id is rewritten on every pass, so with server types [3, 5] the link ends up with
                // Id 5.
                m_Id = Convert.ToInt32(ser.ServerType);
                // Main-level entries become primary hosts and entries of any other level become
                // backup hosts.
                if (ser.Level == ServerLevel.Main)
                {
                    welvazaTrader.AddHost(ser.Address.ToString(), ser.Port);
                }
                else
                {
                    welvazaTrader.AddBakHost(ser.Address.ToString(), ser.Port);
                }
            }
            welvazaTrader.EnableTestSpeed = false;
        }

        /// <summary>
        /// When false, SendNetLinkerEnablePacket sends nothing, so the connect, timer and reconnect
        /// paths neither log on nor validate.
        /// </summary>
        public bool Retry { get; set; }

        /// <summary>
        /// 创建链路会话
        /// </summary>
        private void SendNetLinkerEnablePacket()
        {
            StopConnectTimer();

            if (this.Retry)
            {
                // Links 0 and 12 resend the relogin credential; the others start the receive timer
                // before sending the check code, so a missing ValidateSuccess or ValidateFailed
                // reply leads to another attempt after 180 s.
                if (this.Id == NetLinker.Application || this.Id == NetLinker.ModifyPassWordLinker)
                {
                    Login(m_Credential);
                }
                else
                {
                    AddinConsole.FileLog.Write(String.Empty + this.Id + " 发送验证");
                    StartPackgeTimer();
                    RequestCheck(this.CheckCode);
                }
            }
        }

        /// <summary>
        /// 登录操作
        /// </summary>
        public void Login(string userName, string password, string version)
        {
            // ConnectedEndPoint is set by an Enabled notification or a logon reply; before that
            // this returns without sending anything or storing the name and password.
            if (ConnectedEndPoint == null) return;

            // 2个重连接帐号 一个当前的
            GarviRel.RecordSet param = SetLoginParam(userName, password, version, false, false);
            // The three sets share the same keys: param carries function code 4 and flag 0,
            // paramRelogin carries 4 and 1, and paramRelogout carries 2 and 1.
            GarviRel.RecordSet paramRelogin = SetLoginParam(userName, password, version, true, false);
            GarviRel.RecordSet paramRelogout = SetLoginParam(userName, password, version, true, true);

            // 重登入
            m_Credential = paramRelogin;
            m_CredentialLogOut = paramRelogout;
            // 登录 

            Login(param);

            // Stored after sending so that SetNewPassWord can rebuild the relogin credential with
            // the same name and version.
            useName = userName;
            usePassWord = password;

            this.version = version;

            StartConnectTimer();
        }

        private GarviRel.RecordSet SetLoginParam(string userName, string password, string version, bool relogin, bool logout)
        {
            // The function code goes into the record set as text: LogOn gives "4" and LoginOff
            // gives "2"; the reLoginFlag likewise becomes "0" or "1".
            int functionCode = Convert.ToInt32(AppFunctionCode.LogOn);
            if (logout)
            {
                functionCode = Convert.ToInt32(AppFunctionCode.LoginOff);
            }

            int reLoginFlag = 0;
            if (relogin)
            {
                reLoginFlag = 1;
            }

            // 更新请求参数 重连参数
            // Values are matched to keys in the enumeration order of RequestLogOnItems, so this
            // argument order must follow that dictionary's key order.
            return NetLinkerFunction.BuildRecordSet(RequestItemsType.RequestLogOnItems, string.Empty + functionCode, userName, password, version, ConnectedEndPoint.Address.ToString(), ConnectedEndPoint.Port.ToString(), reLoginFlag + "");
        }

        /// <summary>
        /// 动态登录
        /// </summary>
        private void Login(GarviRel.RecordSet rs)
        {
            // Returns quietly on a null or empty set, which is what ReLogin and
            // SendNetLinkerEnablePacket hit before any credential exists.
            if (rs == null || rs.Items.Count == 0)
                return;

            try
            {
                // A false return or an exception is only logged; the caller learns the outcome
                // through the Response or status callbacks.
                if (!welvazaTrader.Login(Convert.ToInt32(AppFunctionCode.LogOn), rs))
                {
                    AddinConsole.FileLog.Write(EntryType.Error, "发送登陆包异常");
                }
            }
            catch (Exception e)
            {
                AddinConsole.FileLog.Write(e);
            }
            AddinConsole.FileLog.Write("发送登陆包");
        }

        /// <summary>
        /// 判断密码是否有改动
        /// </summary>
        public bool IsPassWord(string old)
        {
            bool isTure = false;

            // The result rests on the equality test below; e.g. stored "abc" with old "abc" gives
            // true, and old "abd" gives false.
            if (usePassWord == "")
            {
                isTure = false;
            }
            if (old == usePassWord)
            {
                isTure = true;
            }

            return isTure;
        }

        /// <summary>
        /// 用户修改密码
        /// </summary>
        public void ModifyPassword(string userName, string oldPassword, string newPassword)
        {
            // Code 38 is used both as the request's function code and as the first record-set
            // value.
            int functionCode = Convert.ToInt32(AppFunctionCode.ModifyPassword);

            GarviRel.RecordSet rs = NetLinkerFunction.BuildRecordSet(CommBiz.RequestItemsType.RequestModifyPassword, string.Empty + functionCode, userName, oldPassword, newPassword);

            // Held as pending until SetNewPassWord is called, so the stored password and the
            // relogin credential change only after the caller confirms the change succeeded.
            newpassword = newPassword;

            // Goes through RequestData, so nothing is sent while Enabled is false, and its boolean
            // result is discarded here.
            RequestData(functionCode, rs);
        }

        /// <summary>
        /// 改密成功设置 新密码
        /// </summary>
        public void SetNewPassWord()
        {
            // Rebuilds the relogin set with the stored name and version and the new password;
            // SetLoginParam reads ConnectedEndPoint, so a connected end point is required.
            usePassWord = newpassword;

            // 更新请求参数 重连参数
            GarviRel.RecordSet paramRelogin = SetLoginParam(useName, usePassWord, version, true, false);

            m_Credential = paramRelogin;

        }
        #region variable 用户操作

        private string useName = "";
        private string usePassWord = "";
        private string version = "";
        private string newpassword = "";

        #endregion


        /// <summary>
        /// 请求验证
        /// </summary>
        /// <param name="checks">验证码</param>
        private void RequestCheck(string checks)
        {
            // A null or empty check code sends nothing, so links other than 0 and 12 cannot
            // validate until CheckCode is set.
            if (string.IsNullOrEmpty(checks))
                return;

            try
            {
                // ValidateServer is 999; the answer arrives as a ValidateSuccess (198) or
                // ValidateFailed (199) status.
                welvazaTrader.ProxyLogin(Convert.ToInt32(LinkerCheckFunctionCode.ValidateServer), checks);
            }
            catch (COMException e)
            {
                AddinConsole.FileLog.Write(e);
            }
        }

        /// <summary>
        /// 同步请求服务
        /// </summary>
        /// <param name="mf">请求功能代码</param>
        /// <param name="rs">请求数据 此集合内部对象不能为NULL</param>
        /// <returns></returns>
        public bool RequestApp(int mf, GarviRel.RecordSet rs)
        {
            // Unlike RequestData this starts no receive timer; Request2 returns its result
            // directly, and a COM failure is logged and reported as false.
            if (rs == null || rs.Items.Count == 0)
            {
                return false;
            }

            // Enabled is set only by a logon reply on links 0 and 12 or by ValidateSuccess on the
            // other links.
            if (!Enabled)
            {
                return false;
            }

            try
            {
                return welvazaTrader.Request2(mf, rs);
            }
            catch (COMException e)
            {
                AddinConsole.FileLog.Write(e);
            }

            return false;
        }
        #region 异步请求

        /// <summary>
        /// 异步请求服务器
        /// </summary>
        /// <param name="mf">请求功能代码</param>
        /// <param name="rs">请求数据 此集合内部对象不能为NULL</param>
        /// <returns></returns>
        public bool RequestData(int mf, GarviRel.RecordSet rs)
        {
            if (rs == null || rs.Items.Count == 0)
            {
                return false;
            }

            if (!Enabled)
            {
                return false;
            }

            // enable timeout
            StartPackgeTimer();

            // The receive timer was started before sending, so a reply that never comes makes the
            // enable packet be resent, and a reply through any callback stops it.
            try
            {
                return welvazaTrader.Request(mf, rs);
            }
            catch (COMException e)
            {
                AddinConsole.FileLog.Write(e);
            }

            return false;
        }

        /// <summary>
        /// 历史行情请求
        /// </summary>
        /// <param name="row">请求数据</param>
        public void RequestHisQuoteData(GarviRel.Rows row)
        {
            if (!Enabled)
            {
                return;
            }

            // An empty row collection is dropped here, whereas RequestQuoteData rejects only null.
            if (row == null || row.Count == 0)
            {
                return;
            }
            // enable timeout
            StartPackgeTimer();
            try
            {
                welvazaTrader.RequestHisQuote(row);
            }
            catch (COMException e)
            {
                AddinConsole.FileLog.Write(e);
            }
        }

        /// <summary>
        /// 请求实时行情
        /// </summary>
        /// <param name="mf">行情订阅标识 1-订阅 0-取消订阅</param>
        /// <param name="rows">请求数据</param>
        public void RequestQuoteData(int mf, GarviRel.Rows rows)
        {
            if (!Enabled)
            {
                return;
            }

            if (rows == null)
            {
                return;
            }

            // enable timeout
            StartPackgeTimer();

            try
            {
                // mf is narrowed to short; per the parameter doc, 1 subscribes and 0 cancels.
                welvazaTrader.RequestQuote((short)mf, rows);
            }
            catch (COMException e)
            {
                AddinConsole.FileLog.Write(e);
            }
        }

        /// <summary>
        /// 盈亏评估报盘
        /// </summary>
        /// <param name="functioncode">评估标识</param>
        /// <param name="param">数据</param>
        public void RequestForecast(int functioncode, byte[] param)
        {
            if (!Enabled)
            {
                return;
            }
            // enable timeout
            StartPackgeTimer();
        }
        #endregion

        #endregion

        #endregion

        #region 私有过程

        // 超时触发
        private void ConnectTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Links 0 and 12 are left alone; the others close, re-add hosts and reconnect, and any
            // exception along the way is reported as ConnectTimeout instead of escaping the timer
            // thread.
            if (this.Id != NetLinker.Application && this.Id != NetLinker.ModifyPassWordLinker)
            {
                AddinConsole.FileLog.Write(this.Id + " 超时反应 自动断开重连.");

                // 析构 链路
                try
                {
                    StopConnectTimer();
                    Close();

                    AddHost();
                    Connect();
                }
                catch
                {
                    ResponseNetEvents(NetEventType.ConnectTimeout);
                }
            }
        }

        private void StartConnectTimer()
        {
        }

        private void StopConnectTimer()
        {
        }

        /// <summary>
        /// State is updated before subscribers are notified: Disabled clears Enabled and Enabled
        /// records the end point; for other codes currentServerInfo keeps its last value, so
        /// subscribers see the previous server.
        /// </summary>
        private void ResponseNetEvents(NetEventType code)
        {
            if (code == NetEventType.Disabled)
            {
                m_Enabled = false;
                // Looks up the server the client was talking to so the Disabled notification can
                // name it; the result is null if the remote address is not in ServerList.
                currentServerInfo = GetServerInfoByAdress(welvazaTrader.RemoteIP, welvazaTrader.RemotePort);
            }

            if (code == NetEventType.Enabled)
            {
                // 修改状态连接点
                if (this.Id == NetLinker.Application && m_Credential != null)
                {
                    // Only link 0 with a stored credential relogs here, and only when Retry is
                    // true.
                    SendNetLinkerEnablePacket();
                }

                currentServerInfo = GetServerInfoByAdress(welvazaTrader.RemoteIP, welvazaTrader.RemotePort);

                // This is what lets Login(userName, ...) go ahead, since it returns early while
                // ConnectedEndPoint is null.
                m_ConnectedEndPoint = currentServerInfo;
            }

            // The delegate stored under the key is fetched from this instance's handler list and
            // cast; with no subscribers nothing is raised.
            if (Events[NetLinker.netEvents] != null)
            {
                (Events[NetLinker.netEvents] as EventHandler<NetEventsEventArgs>)(
                    this, new NetEventsEventArgs(currentServerInfo, Convert.ToInt32(code)));
            }
        }

        /// <summary>
        /// 获取主服务器
        /// </summary>
        /// <returns></returns>
        private ServerInfo GetMainServer()
        {
            ServerInfo serInfo = null;
            foreach (ServerInfo ser in ServerList)
            {
                // 如果只有一个服务器就获取
                if (ServerList.Count == 1)
                {
                    serInfo = ser;
                }
                if (ser.Level == ServerLevel.Main)
                {
                    serInfo = ser;
                    break;
                }
                serInfo = ser;
                break;
            }

            return serInfo;
        }

        /// <summary>
        /// 根据地址获取服务器对象
        /// </summary>
        /// <param name="address">IP地址</param>
        /// <param name="port">端口</param>
        private ServerInfo GetServerInfoByAdress(string address, short port)
        {
            // Returns the first entry whose address and port both match, or null; a server listed
            // twice with the same address and port resolves to the first of them.
            ServerInfo serInfo = null;

            foreach (ServerInfo ser in ServerList)
            {
                if (ser.Address == address && ser.Port == port)
                {
                    serInfo = ser;
                    break;
                }
            }

            return serInfo;
        }

        /// <summary>
        /// 收包超时
        /// </summary>
        private void StartPackgeTimer()
        {
            // Links 0 and 12 never get a receive timer, so their requests have no resend when the
            // server stays silent.
            if (this.Id == NetLinker.Application || this.Id == NetLinker.ModifyPassWordLinker)
                return;

            if (recievePackgeTimer == null)
            {
                // A System.Timers.Timer repeats by default, so once started it fires every 180 s
                // until it is stopped.
                recievePackgeTimer = new System.Timers.Timer();

                recievePackgeTimer.Interval = NetLinker.connectTimerInterval;
                recievePackgeTimer.Elapsed += new ElapsedEventHandler(recievePackgeTimer_Elapsed);
            }

            // A timer that is already running is left alone, so repeated requests do not push the
            // deadline back; the countdown runs from the first unanswered request.
            if (recievePackgeTimer.Enabled == false)
            {
                // The packet timer is idle at this point, so the effect of this call is to cancel
                // any pending 5-second TimeOut resend before the countdown starts.
                StopPackgeTimer();
                recievePackgeTimer.Start();
            }
        }

        /// <summary>
        /// 收包超时 重新发请求
        /// </summary>
        private void recievePackgeTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Runs on a thread-pool thread; exceptions are written to the console so they do not
            // escape the timer callback.
            try
            {
                SendNetLinkerEnablePacket();
            }
            catch (Exception ee)
            {
                Console.WriteLine("收数据包超时" + ee);
            }
        }

        private void StopPackgeTimer()
        {
            if (recievePackgeTimer == null) return;
            if (recievePackgeTimer.Enabled == true)
            {
                recievePackgeTimer.Enabled = false;
                recievePackgeTimer.Stop();
            }

            // Stopping the packet timer also cancels a scheduled TimeOut resend, so a reply that
            // arrives after a lost-server or failed-validation status prevents that retry.
            if (TimeOut != null && TimeOut.Enabled == true)
            {
                TimeOut.Stop();
            }
        }

        #endregion

        #region 事件 [GarviRel 响应]

        // 服务器消息响应
        private void WelvazaTrader_ErrorMsg(int lFunCode, GarviRel.RecordSet pRs)
        {
            // lFunCode is read as a NetLinkerStatus, e.g. 100 is Connected and 198 is
            // ValidateSuccess; codes without a case here are ignored.
            switch ((NetLinkerStatus)lFunCode)
            {
                // 连接成功
                case NetLinkerStatus.Connected:
                    AddinConsole.FileLog.Write(Id + " 链路 连接成功." + welvazaTrader.RemoteIP.ToString() + ":" + welvazaTrader.RemotePort.ToString());

                    // Link 0 raises Enabled only while no application logon has happened; once
                    // ApplicotionLogOn is true, a reconnect relogs through
                    // SendNetLinkerEnablePacket instead.
                    if (this.Id == NetLinker.Application && NetLinker.ApplicotionLogOn == false)
                    {
                        ResponseNetEvents(NetEventType.Enabled);
                    }
                    else if (Id == NetLinker.ModifyPassWordLinker)
                    {
                        ResponseNetEvents(NetEventType.Enabled);
                    }
                    else
                    {
                        // The remaining links, and link 0 after logon, send the enable packet:
                        // credentials on link 0 and the check code on the others.
                        SendNetLinkerEnablePacket();
                    }
                    break;

                // 链路断开
                case NetLinkerStatus.Disconnect:
                    {
                        AddinConsole.FileLog.Write(Id + " 链路 断开." + welvazaTrader.RemoteIP.ToString() + ":" + welvazaTrader.RemotePort.ToString());

                        #region 断开错误判断
                        GarviRel.Records records = new RecordsClass();
                        GarviRel.Record record = new RecordClass();
                        GarviRel.Items pItems = new ItemsClass();
                        GarviRel.Item item = new ItemClass();

                        // The item keyed NET_MSGINFO is read from pRs, and only its value "-3"
                        // adds one to TakeLinkCount.
                        pRs.GetRecords(out records);

                        records.GetRecord(0, out record);

                        pRs.GetItems(out pItems);

                        pItems.GetItemByKey("NET_MSGINFO", out item);
                        if (item.Value == "-3")
                        {
                            this.TakeLinkCount++;
                        }
                        #endregion

                        // Disabled clears Enabled and reports the server the client was connected
                        // to.
                        ResponseNetEvents(NetEventType.Disabled);
                    }
                    break;

                //用户已经登录
                case NetLinkerStatus.UserAlreadyLogOn:
                    AddinConsole.FileLog.Write(Id + " 链路 用户已经登录." + welvazaTrader.RemoteIP.ToString() + ":" + welvazaTrader.RemotePort.ToString());
                    ResponseNetEvents(NetEventType.UserLogOn);
                    break;

                // 用户和服务器关系连接中断
                case NetLinkerStatus.UserLosed:
                    AddinConsole.FileLog.Write(Id + " 链路 和用户失去联系." + welvazaTrader.RemoteIP.ToString() + ":" + welvazaTrader.RemotePort.ToString());
                    // Unlike ServerLosed and ValidateFailed, this status schedules no retry.
                    ResponseNetEvents(NetEventType.Disabled);
                    break;

                // 服务器和服务器关系连接中断
                case NetLinkerStatus.ServerLosed:
                    AddinConsole.FileLog.Write(Id + " 链路 和服务器失去联系." +
                        welvazaTrader.RemoteIP.ToString() + ":" + welvazaTrader.RemotePort.ToString());
                    ResponseNetEvents(NetEventType.Disabled);
                    // Schedules the enable packet to be resent after 5 s; the resend still depends
                    // on Retry.
                    TimeoutReConnection();
                    break;

                //验证不成功
                case NetLinkerStatus.ValidateFailed:
                    // The pending check has been answered, so the receive timer is stopped before
                    // the retry is scheduled.
                    StopPackgeTimer();
                    AddinConsole.FileLog.Write(Id + " 链路 验证不成功." +
                        welvazaTrader.RemoteIP.ToString() + ":" + welvazaTrader.RemotePort.ToString());
                    ResponseNetEvents(NetEventType.Disabled);
                    TimeoutReConnection();
                    break;

                //验证成功
                case NetLinkerStatus.ValidateSuccess:
                    StopPackgeTimer();
                    AddinConsole.FileLog.Write(Id + " 链路 验证成功." +
                        welvazaTrader.RemoteIP.ToString() + ":" + welvazaTrader.RemotePort.ToString());
                    // Set before Enabled is raised so that handlers of that notification can
                    // already send requests.
                    m_Enabled = true;
                    ResponseNetEvents(NetEventType.Enabled);
                    break;
            }
        }

        /// <summary>
        /// 超时 重新连接
        /// </summary>
        private void TimeoutReConnection()
        {
            if (TimeOut == null)
            {
                // The 5000 ms timer is created once and reused by later lost-server and
                // failed-validation statuses.
                TimeOut = new System.Timers.Timer(5000);
                TimeOut.Elapsed +=
                    new ElapsedEventHandler(TimeOutElapsed);
            }
            TimeOut.Enabled = true;
        }

        private void TimeOutElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Disabled first, so the repeating timer acts as a single delayed resend.
            TimeOut.Enabled = false;
            SendNetLinkerEnablePacket();
        }

        /// <summary>
        /// 通知历史行情数据回报
        /// </summary>
        /// <param name="aryData">历史行情回报数据</param>
        /// <param name="iSize">历史行情回报数据长度</param>
        private void WelvazaTrader_HistoryQuote2(object aryData, int iSize)
        {
            // disable recievePackgeTimer
            StopPackgeTimer();

            // Incoming data counts as a reply, which is why the receive timer was stopped; aryData
            // is cast to byte[] and iSize is passed on unchanged.
            if (Events[NetLinker.historyQuoteResponse] != null)
            {
                (Events[NetLinker.historyQuoteResponse] as EventHandler<HistoryQuoteEventArgs>)(
                    this, new HistoryQuoteEventArgs((byte[])aryData, iSize));
            }
        }

        /// <summary>
        /// 通知实时行情数据回报
        /// </summary>
        /// <param name="pRs">行情回报数据</param>
        private void WelvazaTrader_Quote2(GarviRel.QuoteTick pRs)
        {
            // disable recievePackgeTimer
            StopPackgeTimer();

            if (Events[NetLinker.quote] != null)
            {
                // Subscriber exceptions are logged here so a failing handler does not propagate
                // back into the client callback; the other events have no such guard.
                try
                {
                    (Events[NetLinker.quote] as EventHandler<QuoteTickEventArgs>)(
                        this, new QuoteTickEventArgs(pRs));
                }
                catch (Exception e)
                {
                    AddinConsole.FileLog.Write(e);
                }
            }
        }

        /// <summary>
        /// 数据服务器请求响应
        /// </summary>
        /// <param name="lFunCode">功能号</param>
        /// <param name="pRs">返回的数据</param>
        private void WelvazaTrader_Response(int lFunCode, GarviRel.RecordSet pRs)
        {
            // disable recievePackgeTimer
            StopPackgeTimer();

            // On links 0 and 12 a LogOn reply (code 4) is what marks the link Enabled; the other
            // links become Enabled only on ValidateSuccess.
            if (this.Id == NetLinker.Application && lFunCode == Convert.ToInt32(AppFunctionCode.LogOn))
            {
                m_Enabled = true;
                currentServerInfo = GetServerInfoByAdress(welvazaTrader.RemoteIP, welvazaTrader.RemotePort);

                m_ConnectedEndPoint = currentServerInfo;
                AddinConsole.FileLog.Write(Id + " 链路 返回登陆包.");
            }
            if (this.Id == NetLinker.ModifyPassWordLinker && lFunCode == Convert.ToInt32(AppFunctionCode.LogOn))
            {
                m_Enabled = true;
                currentServerInfo = GetServerInfoByAdress(welvazaTrader.RemoteIP, welvazaTrader.RemotePort);

                m_ConnectedEndPoint = currentServerInfo;
                AddinConsole.FileLog.Write(Id + " 链路 成功登录密码修改服务.");
            }

            // The end point is refreshed from the remote address on every reply, whatever the Id.
            currentServerInfo = GetServerInfoByAdress(welvazaTrader.RemoteIP, welvazaTrader.RemotePort);

            m_ConnectedEndPoint = currentServerInfo;

            // Raised after the timer and end point are updated, so handlers see the current
            // ConnectedEndPoint.
            if (Events[NetLinker.response] != null)
            {
                (Events[NetLinker.response] as EventHandler<ResponseEventArgs>)(
                    this, new ResponseEventArgs(lFunCode, pRs));
            }
        }

        /// <summary>
        /// 通知变盘状况
        /// </summary>
        /// <param name="pRs">变盘品种数据</param>
        private void WelvazaTrader_HQControlMsg(ArraryGoodsInfo pRs)
        {
            if (Events[NetLinker.quoteControl] != null)
            {
                (Events[NetLinker.quoteControl] as EventHandler<QuoteControlEventArgs>)
                    (this, new QuoteControlEventArgs(pRs));
            }
        }
        private object quoteControl2Lock = new object();
        /// <summary>
        /// The lock serializes concurrent callbacks; it belongs to the instance, so separate
        /// linkers do not block each other.
        /// </summary>
        private void welvazaTrader_HQControlReckonMsg(ArrayGoodsInfoReckon aIRs)
        {
            lock (quoteControl2Lock)
            {
                if (Events[NetLinker.quoteControl2] != null)
                {
                    (Events[NetLinker.quoteControl2] as EventHandler<QuoteControlPriecEventArgs>)
                        (this, new QuoteControlPriecEventArgs(aIRs));
                }
            }
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The session is closed only on an explicit dispose, while the timers are closed and
            // Enabled is cleared in both cases.
            if (disposing)
            {
                if (welvazaTrader != null)
                {
                    welvazaTrader.CloseSession();
                    AddinConsole.FileLog.Write(Id + " 链路 断开会话.");
                }
            }

            m_Enabled = false;

            if (TimeOut != null)
            {
                TimeOut.Close();
            }
            if (recievePackgeTimer != null)
            {
                recievePackgeTimer.Close();
            }

            base.Dispose(disposing);
        }
        #endregion
    }

    /// <summary>
    /// Values reach subscribers as NetEventsEventArgs.Code, e.g. Disabled arrives as 2.
    /// </summary>
    public enum NetEventType
    {
        /// <summary>
        /// 连接超时
        /// </summary>
        ConnectTimeout = 0,
        /// <summary>
        /// 已经可用/ 如果是Linker101后一直不通知除非断开再连接
        /// </summary>
        Enabled = 1,
        /// <summary>
        /// 不可用
        /// </summary>
        Disabled = 2,
        /// <summary>
        /// 用户已经登录
        /// </summary>
        UserLogOn = 3
    }

    /// <summary>
    /// Length is the count reported by the callback and is kept separate from Data.Length; it can
    /// also be set.
    /// </summary>
    public class HistoryQuoteEventArgs : EventArgs
    {
        private byte[] m_data;
        private int m_length;

        /// <summary>
        /// 历史行情数据
        /// </summary>
        public byte[] Data
        {
            get { return m_data; }
        }

        /// <summary>
        /// 数据长度
        /// </summary>
        public int Length
        {
            get { return m_length; }
            set { m_length = value; }
        }

        /// <summary>
        /// Keeps the array reference as given.
        /// </summary>
        public HistoryQuoteEventArgs(byte[] data, int length)
        {
            m_data = data;
            m_length = length;
        }
    }

    /// <summary>
    /// 实时行情
    /// </summary>
    public class QuoteTickEventArgs : EventArgs
    {
        private GarviRel.QuoteTick m_Quote;

        /// <summary>
        /// 实时行情对象
        /// </summary>
        public GarviRel.QuoteTick Quote
        {
            get { return m_Quote; }
            set { m_Quote = value; }
        }

        public QuoteTickEventArgs(GarviRel.QuoteTick quote)
        {
            m_Quote = quote;
        }
    }

    /// <summary>
    /// 链路请求功能
    /// </summary>
    public enum AppFunctionCode
    {
        /// <summary>
        /// 未知
        /// </summary>
        Unknow = 0,
        /// <summary>
        /// 断开会话
        /// </summary>
        LoginOff = 2,
        /// <summary>
        /// 开始会话
        /// </summary>
        LogOn = 4,
        /// <summary>
        /// 最新状态
        /// </summary>
        UserInfoQuery = 9,
        /// <summary>
        /// 修改用户密码
        /// </summary>
        ModifyPassword =38,
        /// <summary>
        /// 代码结束
        /// </summary>
        End = 1000
    }

    /// <summary>
    /// Both helpers build GarviRel items by walking a key-to-type dictionary and taking values by
    /// position, so callers must list values in the dictionary's enumeration order.
    /// </summary>
    public static class NetLinkerFunction
    {
        /// <summary>
        /// 创建记录集
        /// </summary>
        /// <param name="packtype">键的类型</param>
        /// <param name="values">键的值</param>
        public static GarviRel.RecordSet BuildRecordSet(Dictionary<string, GarviRel.EnumDataItemType> packtype, params string[] values)
        {
            GarviRel.RecordSet rs = new GarviRel.RecordSetClass();
            GarviRel.Items pIs = new GarviRel.ItemsClass();

            int index = 0;


            // 注： 参数类型和值数目是一一对应的
            int totalCount = values.Length;

            // 使用KeyType 的顺序和类型构建请求集合.
            foreach (KeyValuePair<string, GarviRel.EnumDataItemType> kp in packtype)
            {
                // Keys beyond the supplied values are left out, e.g. five keys with three values
                // add only the first three, and values beyond the last key are ignored.
                if (index >= totalCount) break;

                // A null value becomes an empty string, and the replacement is written back into
                // the caller's array.
                if (values[index] == null) values[index] = "";

                // Each item takes its key and type from the dictionary entry and its value from
                // the same position in values.
                pIs.AddItem(kp.Key, values[index], kp.Value);
                index++;
            }

            rs.SetItems(pIs);

            return rs;
        }

        /// <summary>
        /// 创建记录集的一行
        /// </summary>
        /// <param name="packtype">键的类型</param>
        /// <param name="values">键的值</param>
        public static GarviRel.Row BuildRow(Dictionary<string, GarviRel.EnumDataItemType> packtype, params string[] values)
        {
            // Pairs keys and values the same way as BuildRecordSet, but builds each item by hand
            // and gives the row a sequence ID; any exception is logged and null is returned, so
            // callers must check for null.
            try
            {
                GarviRel.Row row = new GarviRel.RowClass();
                GarviRel.Items pIs = new GarviRel.ItemsClass();

                int index = 0;


                // 注： 参数类型和值数目是一一对应的
                int totalCount = values.Length;

                // 使用KeyType 的顺序和类型构建请求集合.
                foreach (KeyValuePair<string, GarviRel.EnumDataItemType> kp in packtype)
                {
                    if (index >= totalCount) break;

                    if (values[index] == null) values[index] = "";

                    GarviRel.Item item = new GarviRel.ItemClass();
                    item.Key = kp.Key;
                    item.Value = values[index];
                    item.Type = kp.Value;

                    pIs.Add(item);


                    index++;
                }

                // nRowID is static and shared by every call, so rows are numbered "0", "1", "2"
                // and onward across the process.
                row.ID = Convert.ToString(nRowID++);
                row.SetItems(pIs);

                return row;
            }
            catch (COMException e)
            {
                AddinConsole.FileLog.Write(e);
            }
            catch (Exception e)
            {
                AddinConsole.FileLog.Write(e);
            }

            return null;
        }

        /// <summary>
        /// Counts the rows created by BuildRow; it is never reset.
        /// </summary>
        static int nRowID = 0;

    }

    /// <summary>
    /// 变盘品种通知
    /// </summary>
    public class QuoteControlEventArgs : EventArgs
    {
        /// <summary>
        /// 变盘品种通知结果
        /// </summary>
        private GarviRel.ArraryGoodsInfo m_Content;

        /// <summary>
        /// 获取变盘品种通知结果
        /// </summary>
        public GarviRel.ArraryGoodsInfo Content
        {
            get { return m_Content; }
        }

        public QuoteControlEventArgs(GarviRel.ArraryGoodsInfo content)
        {
            m_Content = content;
        }
    }

    /// <summary>
    /// Carries the payload of the reckon quote-control callback that QuoteControl2 subscribers
    /// receive.
    /// </summary>
    public class QuoteControlPriecEventArgs : EventArgs
    {

        private GarviRel.ArrayGoodsInfoReckon m_goodsInfoReckon;
        public GarviRel.ArrayGoodsInfoReckon GoodsInfoReckon
        {
            get { return m_goodsInfoReckon; }
        }
        public QuoteControlPriecEventArgs(GarviRel.ArrayGoodsInfoReckon AIR)
        {
            m_goodsInfoReckon = AIR;
        }

    }
    /// <summary>
    /// 链路登录状态事件
    /// </summary>
    public class NetEventsEventArgs : EventArgs
    {
        private ServerInfo m_serverInfo;

        /// <summary>
        /// Holds a NetEventType value as int.
        /// </summary>
        private int m_code;

        /// <summary>
        /// 链路连接的服务器
        /// </summary>
        public ServerInfo ServerInfo
        {
            get { return m_serverInfo; }
            set { m_serverInfo = value; }
        }

        /// <summary>
        /// 返回状态
        /// </summary>
        public int Code
        {
            get { return m_code; }
        }

        /// <summary>
        /// ser may be null when the remote address matched no ServerList entry.
        /// </summary>
        public NetEventsEventArgs(ServerInfo ser, int code)
        {
            m_serverInfo = ser;
            m_code = code;
        }
    }


    /// <summary>
    /// ValidateServer (999) is the function code RequestCheck sends together with the check code.
    /// </summary>
    internal enum LinkerCheckFunctionCode
    {
        None = 0,
        LogOn = 4,
        LoginOff = 2,
        ValidateServer = 999,
        ModifyPassword = 38,
    }

    /// <summary>
    /// Values match the integer status codes given to WelvazaTrader_ErrorMsg; only Connected,
    /// Disconnect, UserAlreadyLogOn, UserLosed, ServerLosed, ValidateFailed and ValidateSuccess
    /// have cases there.
    /// </summary>
    internal enum NetLinkerStatus
    {
        Start = -1000,
        Error = -100,
        Disconnect = -1,
        None = 0,
        Connected = 100,
        Skip = 101,
        UserNotLogOn = 102,
        UserAlreadyLogOn = 103,
        UserLosed = 104,
        ServerLosed = 111,
        ValidateSuccess = 198,
        ValidateFailed = 199,
        End = 1000
    }
}
