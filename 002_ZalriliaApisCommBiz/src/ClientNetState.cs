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
        UserLogOn = 3
    }
}
