/*
 * Each member's value equals the number of views it names.
 */
namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// 多画面数目
    /// </summary>
    public enum ViewCount
    {
        Four = 4,
        Six = 6,
        Nine = 9
    }
}
