using System.Collections.Generic;
using Zalrilia.Apis.Communication;
using Zalrilia.Apis.Data;
using GarviRel;

namespace Zalrilia.Apis.CommBiz
{
    /// <summary>
    /// Thin wrapper that passes each call through to one NetLinker, created in the constructor.
    /// </summary>
    public class AppLinker
    {
        /// <summary>
        /// Only ClearOberServers touches this list, and AddQuoteLinkObservers adds nothing to it.
        /// </summary>
        protected IList<QuoteLinker> Oberservers = new List<QuoteLinker>();

        private NetLinker m_netlinker;
        public NetLinker Netlinker
        {
            get { return m_netlinker; }
            set { m_netlinker = value; }
        }

        /// <summary>
        /// Reads and writes go straight to the current NetLinker, so replacing Netlinker with null
        /// makes this throw.
        /// </summary>
        public MiProxyAttribute Proxy
        {
            get
            {
                return m_netlinker.Proxy;
            }
            set
            {
                m_netlinker.Proxy = value;
            }
        }

        public void ClearOberServers()
        {
            Oberservers.Clear();
        }

        public void AddQuoteLinkObservers(QuoteLinker link)
        {
        }

        public AppLinker()
        {
            this.m_netlinker = new NetLinker();
        }

        /// <summary>
        /// 检查连接是否是正常登录
        /// True  如果是
        /// False 否则
        /// </summary>
        public bool AppLicotionLogOn
        {
            // Reads a static member of NetLinker rather than the instance, so this value is shared
            // by every AppLinker.
            get { return NetLinker.ApplicotionLogOn; }
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        public void Close()
        {
            this.Netlinker.Close();
        }

        /// <summary>
        /// 连接服务器
        /// </summary>
        public void Connect()
        {
            this.Netlinker.Connect();
        }

        bool m_IsReSendedLogin = false;

        /// <summary>
        /// 登陆
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <param name="password">密码</param>
        /// <param name="version">版本号</param>
        public void Login(string userName, string password, string version)
        {
            this.Netlinker.Login(userName, password, version);
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="userName">帐户名</param>
        /// <param name="oldPassword">原来密码</param>
        /// <param name="newPassword">新密码</param>
        public void ModifyPassword(string userName, string oldPassword, string newPassword)
        {
            this.Netlinker.ModifyPassword(userName, oldPassword, newPassword);
        }

        /// <summary>
        /// 设置新密码
        /// </summary>
        public void SetNewPassWord()
        {
            this.Netlinker.SetNewPassWord();
        }

        /// <summary>
        /// 请求数据
        /// </summary>
        /// <param name="funCode">功能码</param>
        /// <param name="rs">请求包</param>
        public void RequestData(int funCode, RecordSet rs)
        {
            // The function code is passed separately from the record set, so keep it in step with
            // the FuncCode item inside the packet.
            this.Netlinker.RequestApp(funCode, rs);
        }

        /// <summary>
        /// 检查旧密码是否一致
        /// True 成功 False 失败
        /// </summary>
        /// <param name="oldpassword">旧密码</param>
        /// <returns></returns>
        public bool IsPassWord(string oldpassword)
        {
            return this.Netlinker.IsPassWord(oldpassword);
        }

        /// <summary>
        /// 连接是否有效
        /// true 为有效 false 为无效
        /// </summary>
        /// <returns></returns>
        public bool IsEnabled()
        {
            return this.Netlinker.Enabled;
        }

        /// <summary>
        /// 重新初始Linker
        /// </summary>
        public void ReInitNetLinker()
        {
            this.Netlinker.ReInitLinker();
        }
    }
}
