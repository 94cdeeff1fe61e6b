namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// K线复权方式；工具栏菜单的名称为图表名称的别名（菜单项 1 至 4 依次为 Before、After、Non、Both）。
    /// </summary>
    public enum Rehanotation
    {
        /// <summary>
        /// 等比前复权，图表的初始方式
        /// </summary>
        None = 0,
        menuToolBarRehanotationNon = None,

        /// <summary>
        /// 未复权
        /// </summary>
        NO = 1,
        menuToolBarRehanotationBefore = NO,

        /// <summary>
        /// 前复权
        /// </summary>
        BEFORE = 2,
        menuToolBarRehanotationAfter = BEFORE,

        /// <summary>
        /// 后复权
        /// </summary>
        AFTER = 3,
        menuToolBarRehanotationBoth = AFTER,
    }
}
