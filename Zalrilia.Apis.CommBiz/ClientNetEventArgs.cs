/*
 * Event payload carrying a ServerInfo and a ClientNetState, both set by the constructor and
 * replaceable through the setters. Several state names share one value, such as Disabled and
 * ReConnecting, so handlers cannot tell those names apart.
 */
using System;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommBiz
{
    public class ClientNetEventArgs : EventArgs
    {
        private ServerInfo m_serverInfo;
        public ServerInfo ServerInfo
        {
            get { return m_serverInfo; }
            set { m_serverInfo = value; }
        }
        private ClientNetState m_clientNetState;
        public ClientNetState ClientNetState
        {
            get { return m_clientNetState; }
            set { m_clientNetState = value; }
        }
        public ClientNetEventArgs(ServerInfo serverinfo, ClientNetState clientNetState)
        {
            m_serverInfo = serverinfo;
            m_clientNetState = clientNetState;
        }
    }
}
