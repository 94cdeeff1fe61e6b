namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// 图表区域, posted to the chart engine as a number.
    /// </summary>
    public enum ChartArea
    {
        CycleTip = 0,
        ToolBoxTip = 1
    }
}
