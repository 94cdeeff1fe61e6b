namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 权限
    /// </summary>
    public static class PremissionHelper
    {
        private static string modulePremission = string.Empty;

        /// <summary>
        /// 功能模块权限, 每个模块代码后跟一个逗号, 例如 "030009,026009,"
        /// </summary>
        public static string ModulePremission
        {
            get { return modulePremission; }
            set { modulePremission = value ?? string.Empty; }
        }

        /// <summary>
        /// 没有权限的功能模块的状态
        /// </summary>
        public static ModuleState ModuleState { get; set; }

        /// <summary>
        /// 用户组代码, passed to the news pages.
        /// </summary>
        public static string UserGroupCode { get; set; }
    }
}
