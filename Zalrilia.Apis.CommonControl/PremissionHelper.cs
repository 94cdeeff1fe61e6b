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

        private static string quotePremission = string.Empty;

        /// <summary>
        /// 行情权限, 交易所_品种_服务器_ 的序列, 例如 "81_3_1_12_4_2_"
        /// </summary>
        public static string QuotePremission
        {
            get { return quotePremission; }
            set { quotePremission = value ?? string.Empty; }
        }

        /// <summary>
        /// 滚动新闻权限(模块代码)
        /// </summary>
        public static string RollingNewsPremission { get; set; }

        /// <summary>
        /// 会员金评权限
        /// </summary>
        public static string NominalNewsPremission { get; set; }
    }
}
