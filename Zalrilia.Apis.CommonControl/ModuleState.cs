namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 没有权限的功能模块的状态
    /// </summary>
    public enum ModuleState
    {
        /// <summary>
        /// 照常可用
        /// </summary>
        Normal = 0,
        /// <summary>
        /// 不可用
        /// </summary>
        Disabled = 1,
        /// <summary>
        /// 不显示
        /// </summary>
        Invisibility = 2,
    }
}
