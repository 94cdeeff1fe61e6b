namespace Zalrilia.Apis.Cache
{
    /// <summary>
    /// 缓存载入方式
    /// </summary>
    public enum CacheLoadMode
    {
        /// <summary>
        /// 登录后载入全部缓存, 主窗体在状态栏显示进度
        /// </summary>
        Passive,
        /// <summary>
        /// 程序运行中重新载入
        /// </summary>
        Initiative,
    }
}
