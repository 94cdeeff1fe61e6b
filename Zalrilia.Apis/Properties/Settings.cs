/*
 * Exposes the program's application-scoped settings as read-only properties. Each property reads
 * its own name through the ApplicationSettingsBase indexer and casts the result. The value comes
 * from the configuration file or, when the file lacks it, from the DefaultSettingValue text on the
 * property. Default is the one shared instance callers use.
 */
namespace Zalrilia.Apis.Properties
{
    /// <summary>
    /// 程序设置
    /// </summary>
    internal sealed partial class Settings : System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so its indexer can be used from several threads; it is
        /// built once by the static initializer.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        /// No setters exist here, so application-scoped values cannot be changed through this
        /// instance at run time.
        /// </summary>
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
            // The indexer key must equal the property name, or the read throws
            // SettingsPropertyNotFoundException; every getter below follows this pattern.
            get { return ((string)(this["AccessServer"])); }
        }

        /// <summary>
        /// 备份密码服务器, 地址:端口; 修改密码时同步修改, 空为没有
        /// </summary>
        [System.Configuration.ApplicationScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("127.0.0.1:17011")]
        public string PasswordServer
        {
            // Returned as configured; nothing here splits the host from the port or checks the
            // text.
            get { return ((string)(this["PasswordServer"])); }
        }

        /// <summary>
        /// 资讯门户打开时显示的本地页面, relative to the program's folder
        /// </summary>
        [System.Configuration.ApplicationScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("Html\\InformDefault.htm")]
        public string DefaultPage
        {
            // Only the relative path is returned; combining it with the program folder is left to
            // the caller.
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

        /// <summary>
        /// 配置文件目录
        /// </summary>
        [System.Configuration.ApplicationScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("Config")]
        public string ConfigDir
        {
            // A folder name alone; the file name settings below are combined with it by their
            // readers, not here.
            get { return ((string)(this["ConfigDir"])); }
        }

        /// <summary>
        /// 会员商品组配置文件名, 在配置文件目录下
        /// </summary>
        [System.Configuration.ApplicationScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("NominalGoodsGroup.xml")]
        public string NominalGoodsGroupFileName
        {
            // Just a file name; no folder is prefixed here.
            get { return ((string)(this["NominalGoodsGroupFileName"])); }
        }

        /// <summary>
        /// 静态指标列表文件名, 在配置文件目录下
        /// </summary>
        [System.Configuration.ApplicationScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("StaticIndexList.xml")]
        public string StaticIndexListFileName
        {
            get { return ((string)(this["StaticIndexListFileName"])); }
        }

        /// <summary>
        /// 主窗体标题
        /// </summary>
        [System.Configuration.ApplicationScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("Zalrilia Apis")]
        public string NominalMainFormText
        {
            get { return ((string)(this["NominalMainFormText"])); }
        }

        /// <summary>
        /// 启动后打开的首页
        /// </summary>
        [System.Configuration.ApplicationScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("QuoteList")]
        public Zalrilia.Apis.CommonControl.NominalFirstPage NominalFirstPage
        {
            // The default text "QuoteList" is converted to the NominalFirstPage type by the
            // settings system when the value is read.
            get { return ((Zalrilia.Apis.CommonControl.NominalFirstPage)(this["NominalFirstPage"])); }
        }

        /// <summary>
        /// 会员网站
        /// </summary>
        [System.Configuration.ApplicationScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1/")]
        public string NominalWebSite
        {
            get { return ((string)(this["NominalWebSite"])); }
        }

        /// <summary>
        /// 交易程序的路径
        /// </summary>
        [System.Configuration.ApplicationScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("")]
        public string NominalTradeSystemPath
        {
            // The default is an empty string, so callers see "" rather than null when the path is
            // not configured.
            get { return ((string)(this["NominalTradeSystemPath"])); }
        }

        /// <summary>
        /// 交易程序的名称
        /// </summary>
        [System.Configuration.ApplicationScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("交易系统")]
        public string NominalTradeName
        {
            get { return ((string)(this["NominalTradeName"])); }
        }

        /// <summary>
        /// 关于菜单的文字, 空时用程序自己的
        /// </summary>
        [System.Configuration.ApplicationScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("")]
        public string NominalAboutText
        {
            // Also an empty string by default, which is the case where the program's own text is
            // used.
            get { return ((string)(this["NominalAboutText"])); }
        }

        /// <summary>
        /// 资讯站点根地址; empty when there is none
        /// </summary>
        [System.Configuration.ApplicationScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1/info/")]
        public string InformationRoot
        {
            // The value is returned as configured; no trailing separator is added or checked here.
            get { return ((string)(this["InformationRoot"])); }
        }

        /// <summary>
        /// 新闻站点根地址; empty when there is none
        /// </summary>
        [System.Configuration.ApplicationScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1/news/")]
        public string NewsAddressRoot
        {
            get { return ((string)(this["NewsAddressRoot"])); }
        }

        /// <summary>
        /// 个人资讯门户的根地址; empty when there is none
        /// </summary>
        [System.Configuration.ApplicationScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1/")]
        public string MyInfromationRoot
        {
            // The key keeps the property's spelling, MyInfromationRoot, and the config entry must
            // use that same spelling.
            get { return ((string)(this["MyInfromationRoot"])); }
        }
    }
}
