namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// Which part of a news line a point falls on.
    /// </summary>
    public enum NewsHitTest
    {
        None = 0,
        Kind = 1,
        Title = 2
    }
}
