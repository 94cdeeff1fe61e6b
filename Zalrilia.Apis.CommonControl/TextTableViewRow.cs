namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 文本表格的一行
    /// </summary>
    public class TextTableViewRow
    {
    }
}
