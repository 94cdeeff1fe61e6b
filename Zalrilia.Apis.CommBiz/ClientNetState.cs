namespace Zalrilia.Apis.CommBiz
{
    public enum ClientNetState
    {
        /// <summary>
        /// 连接超时
        /// </summary>
        ConnectTimeout = 0,
        /// <summary>
        /// 网络连接有效
        /// </summary>
        Enabled = 1,
        /// <summary>
        /// 网络连接无效
        /// </summary>
        Disabled = 2,
        /// <summary>
        /// 用户登入
        /// </summary>
        UserLogOn = 3,
        /// <summary>
        /// 连接超时(同ConnectTimeout)
        /// </summary>
        TimeOut = ConnectTimeout,
        /// <summary>
        /// 已连接(同Enabled)
        /// </summary>
        Connected = Enabled,
        /// <summary>
        /// 连接断开(同Disabled)
        /// </summary>
        ConnDisconnected = Disabled,
        /// <summary>
        /// 断开后正在重连(同Disabled)
        /// </summary>
        ReConnecting = Disabled,
        /// <summary>
        /// 断开后重新连接有效
        /// </summary>
        ReConnected = 4,
        /// <summary>
        /// 从未连接成功
        /// </summary>
        ConnectFault = 5
    }
}
