namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 会员的关于窗口
    /// </summary>
    public class NominalAboutBox
    {
        /// <summary>
        /// 是否使用会员的关于菜单文字
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// 关于菜单的文字
        /// </summary>
        public string MenuItemText { get; set; }
    }
}
