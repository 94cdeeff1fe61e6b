namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// 图表菜单命令。数值为以消息 1139 发给图表引擎的命令号；同一命令的不同名称互为别名。
    /// </summary>
    public enum MenuItemMessage
    {
        /// <summary>
        /// 即时（走势）
        /// </summary>
        IDM_MIN = 32801,
        menuMainCycleMinute = IDM_MIN,

        /// <summary>
        /// 分时
        /// </summary>
        IDM_DAY2 = 32802,
        menuMainCycleTick = IDM_DAY2,

        /// <summary>
        /// 日K线
        /// </summary>
        IDM_MIN_1120 = 32803,
        menuMainCycleKLine = IDM_MIN_1120,

        /// <summary>
        /// 指标用法注释
        /// </summary>
        IDM_FORMULA_USAGE = 32811,

        /// <summary>
        /// 调整指标参数
        /// </summary>
        IDM_CHANGE_FORMULA_ARG = 32812,

        /// <summary>
        /// 修改指标公式
        /// </summary>
        IDM_CHANGE_FORMULA = 32813,

        /// <summary>
        /// 删除当前指标
        /// </summary>
        SAI_DELETE_INDEX = 32814,

        /// <summary>
        /// 选择指标
        /// </summary>
        IDM_CONFIGURE_INDEX = 32815,
    }
}
