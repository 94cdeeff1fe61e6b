/*
 * Holds one server's connection details: the constructor fixes type, address, port and main or
 * backup level, and only the display name can change later.
 */
using System;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 服务器信息: 类型, 地址, 端口, 主备级别和名称
    /// </summary>
    public class ServerInfo
    {
        private ServerType m_ServerType;
        private string m_Address;
        /// <summary>
        /// A signed short, so the constructor only takes port values from -32768 to 32767.
        /// </summary>
        private short m_Port;
        private ServerLevel m_Level;
        /// <summary>
        /// Starts as an empty string, so Name is never null unless a caller assigns null.
        /// </summary>
        private string m_Name = string.Empty;

        /// <summary>
        /// Address and the other values are stored as given, with no parsing or checks.
        /// </summary>
        public ServerInfo(ServerType serverType, string address, short port, ServerLevel level)
        {
            m_ServerType = serverType;
            m_Address = address;
            m_Port = port;
            m_Level = level;
        }

        /// <summary>
        /// 服务器类型
        /// </summary>
        public ServerType ServerType
        {
            get { return m_ServerType; }
        }

        /// <summary>
        /// IP地址
        /// </summary>
        public string Address
        {
            get { return m_Address; }
        }

        /// <summary>
        /// 端口
        /// </summary>
        public short Port
        {
            get { return m_Port; }
        }

        /// <summary>
        /// 主备级别
        /// </summary>
        public ServerLevel Level
        {
            get { return m_Level; }
        }

        /// <summary>
        /// 服务器名称
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
    }
}
