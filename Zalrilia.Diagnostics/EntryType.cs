namespace Zalrilia.Diagnostics
{
    /// <summary>
    /// 日志条目类型
    /// </summary>
    public enum EntryType
    {
        /// <summary>
        /// 信息
        /// </summary>
        Information,
        /// <summary>
        /// 警告
        /// </summary>
        Warning,
        /// <summary>
        /// 错误
        /// </summary>
        Error,
    }
}
