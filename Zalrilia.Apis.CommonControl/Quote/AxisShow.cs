namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// 坐标轴显示内容
    /// </summary>
    public enum AxisShow
    {
        Rate = 1,
        Price = 2
    }
}
