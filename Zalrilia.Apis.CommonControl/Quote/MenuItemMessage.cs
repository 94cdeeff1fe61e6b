namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// 图表菜单命令, posted to the chart engine with message 1139. Names of other versions are
    /// aliases, matched by the view each one opens (CycleType.MinuteTick is D_Day, MinuteLine
    /// M_Min, KLine M_1120): unit and menuMainCycleTick of IDM_DAY2, line and menuMainCycleMinute
    /// of IDM_MIN, hand and menuMainCycleKLine of IDM_MIN_1120.
    /// </summary>
    public enum MenuItemMessage
    {
        IDM_MIN = 32801,
        line = IDM_MIN,
        menuMainCycleMinute = IDM_MIN,
        IDM_DAY2 = 32802,
        unit = IDM_DAY2,
        menuMainCycleTick = IDM_DAY2,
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
