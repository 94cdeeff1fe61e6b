/*
 * Holds one server entry: a display name, the IP address as text, the port kept as a string, and
 * an enabled flag. The constructor fills all four, and every property is a plain read-write
 * wrapper with no validation.
 */
namespace Zalrilia.Apis.CommBiz
{
    /// <summary>
    /// 定义连接状态
    /// </summary>
    public class LinkerStatus
    {
        #region "定义属性"
        private string m_name;
        private string m_ip;
        /// <summary>
        /// The port is kept as text with no parsing or range check, so any string, including null,
        /// is accepted.
        /// </summary>
        private string m_port;
        private bool m_IsEnabled;

        /// <summary>
        /// 设置或获取变量m_name
        /// </summary>
        public string Name
        {
            set
            {
                m_name = value;
            }
            get
            {
                return m_name;
            }
        } // End Property Name

        /// <summary>
        /// 设置或获取变量m_ip
        /// </summary>
        public string Ip
        {
            set
            {
                m_ip = value;
            }
            get
            {
                return m_ip;
            }
        } // End Property Ip

        /// <summary>
        /// 设置或获取变量m_port
        /// </summary>
        public string Port
        {
            set
            {
                m_port = value;
            } // End Write

            get
            {
                return m_port;
            } // End Gets
        } // End Property Port

        /// <summary>
        /// 设置点击是否有效
        /// </summary>
        public bool IsEnabled
        {
            get { return m_IsEnabled; }
            set { m_IsEnabled = value; }
        }
        #endregion

        /// <summary>
        /// The parameter IsEnabled shares its name with the property, and inside the constructor
        /// the name refers to the parameter, so the field receives the argument.
        /// </summary>
        public LinkerStatus(string name, string ip, string port, bool IsEnabled)
        {
            m_name = name;
            m_ip = ip;
            m_port = port;
            m_IsEnabled = IsEnabled;
        }
    }
}
