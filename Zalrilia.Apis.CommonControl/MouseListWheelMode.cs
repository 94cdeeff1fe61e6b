namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 列表滚轮方式
    /// </summary>
    public enum MouseListWheelMode
    {
        OnePage = 0,
        OneRow = 1
    }
}
