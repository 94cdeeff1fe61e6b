namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// 图表菜单命令, posted to the chart engine with message 1139. Names of other versions are
    /// aliases: unit and menuMainCycleTick of IDM_MIN, hand and menuMainCycleKLine of IDM_MIN_1120,
    /// line and menuMainCycleMinute of IDM_DAY2.
    /// </summary>
    public enum MenuItemMessage
    {
        IDM_MIN = 32801,
        unit = IDM_MIN,
        menuMainCycleTick = IDM_MIN,
        IDM_DAY2 = 32802,
        line = IDM_DAY2,
        menuMainCycleMinute = IDM_DAY2,
        IDM_MIN_1120 = 32803,
        hand = IDM_MIN_1120,
        menuMainCycleKLine = IDM_MIN_1120,
        IDM_FORMULA_USAGE = 32811,
        IDM_CHANGE_FORMULA_ARG = 32812,
        IDM_CHANGE_FORMULA = 32813,
        SAI_DELETE_INDEX = 32814,
        IDM_CONFIGURE_INDEX = 32815
    }
}
