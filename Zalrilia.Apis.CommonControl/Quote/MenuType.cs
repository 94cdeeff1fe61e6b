namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// 图表右键菜单类别
    /// </summary>
    public enum MenuType
    {
        KLine = 0,
        Index = 1,
        Line = 2
    }
}
