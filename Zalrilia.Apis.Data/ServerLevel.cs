namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 服务器级别: 主站或备站
    /// </summary>
    public enum ServerLevel
    {
        /// <summary>
        /// 主站
        /// </summary>
        Main = 1,
        /// <summary>
        /// 备站
        /// </summary>
        Backup = 2
    }
}
