namespace Zalrilia.Apis.Properties
{
    /// <summary>
    /// 程序设置
    /// </summary>
    internal sealed partial class Settings : System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// 接入服务器, 地址:端口
        /// </summary>
        [System.Configuration.ApplicationScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("127.0.0.1:17001")]
        public string AccessServer
        {
            get { return ((string)(this["AccessServer"])); }
        }
    }
}
