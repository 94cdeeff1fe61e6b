/*
 * Holds proxy settings as plain get/set pairs over backing fields, with no validation or
 * conversion of any value.
 */
namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 代理服务器设置
    /// </summary>
    public class ProxyServerInfo
    {
        /// <summary>
        /// The protocol is a bare int, and nothing in this class maps its values to protocols.
        /// </summary>
        private int m_Protocol;
        private string m_Address;
        /// <summary>
        /// The port is not range-checked, so values outside 0 to 65535 are stored as given.
        /// </summary>
        private int m_Port;
        private string m_UserName;
        private string m_Password;

        /// <summary>代理协议</summary>
        public int Protocol
        {
            get { return m_Protocol; }
            set { m_Protocol = value; }
        }

        /// <summary>代理地址</summary>
        public string Address
        {
            get { return m_Address; }
            set { m_Address = value; }
        }

        /// <summary>代理端口</summary>
        public int Port
        {
            get { return m_Port; }
            set { m_Port = value; }
        }

        /// <summary>用户名</summary>
        public string UserName
        {
            get { return m_UserName; }
            set { m_UserName = value; }
        }

        /// <summary>密码</summary>
        public string Password
        {
            get { return m_Password; }
            set { m_Password = value; }
        }
    }
}
