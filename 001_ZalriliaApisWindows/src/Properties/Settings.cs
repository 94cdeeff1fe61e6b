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

        /// <summary>
        /// 资讯门户打开时显示的本地页面, relative to the program's folder
        /// </summary>
        [System.Configuration.ApplicationScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("Html\\InformDefault.htm")]
        public string DefaultPage
        {
            get { return ((string)(this["DefaultPage"])); }
        }

        /// <summary>
        /// 资讯门户打不开时显示的本地页面, relative to the program's folder
        /// </summary>
        [System.Configuration.ApplicationScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("Html\\InformError.htm")]
        public string ErrorPage
        {
            get { return ((string)(this["ErrorPage"])); }
        }
    }
}
