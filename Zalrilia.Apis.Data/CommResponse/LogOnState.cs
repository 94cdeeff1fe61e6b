namespace Zalrilia.Apis.Data.CommResponse
{
    /// <summary>
    /// 登录应答的状态, 即应答中RetCode的值
    /// </summary>
    public enum LogOnState
    {
        /// <summary>登录失败</summary>
        Error = 0,
        /// <summary>登录成功</summary>
        Success = 1,
    }
}
