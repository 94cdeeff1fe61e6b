namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 服务器类型. The number is the link Id: 0 the application link, 12 the password link,
    /// 1..8 and 999 the quote links named in the login reply.
    /// </summary>
    public enum ServerType
    {
        /// <summary>
        /// 交易/应用服务器 (主链路)
        /// </summary>
        Transaction = 0,
        /// <summary>
        /// 行情服务器
        /// </summary>
        Quote = 1,
        /// <summary>
        /// 历史行情服务器
        /// </summary>
        QuoteHistory = 2,
        /// <summary>
        /// 接入服务器 (改密码链路)
        /// </summary>
        AccessServer = 12,
        /// <summary>
        /// 第三路行情
        /// </summary>
        AdditionalTrd = 999
    }
}
