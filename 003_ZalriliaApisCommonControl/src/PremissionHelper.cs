namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 权限
    /// </summary>
    public static class PremissionHelper
    {
        /// <summary>
        /// 用户组代码, passed to the news pages.
        /// </summary>
        public static string UserGroupCode { get; set; }
    }
}
