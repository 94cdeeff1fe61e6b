namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// 画线命令
    /// </summary>
    public enum KLineCommand
    {
        IDM_GLOBAL_DELETE_PAINT = 32900
    }
}
