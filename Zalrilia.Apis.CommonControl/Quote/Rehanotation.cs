namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// 复权方式. The names of three versions are kept; names for one value are aliases. The menu
    /// names follow the check items 1 to 4.
    /// </summary>
    public enum Rehanotation
    {
        NO = 0,
        未复权 = NO,
        menuToolBarRehanotationBefore = NO,
        BEFORE = 1,
        前复权 = BEFORE,
        menuToolBarRehanotationAfter = BEFORE,
        AFTER = 2,
        menuToolBarRehanotationBoth = AFTER,
        None = 4,
        menuToolBarRehanotationNon = None
    }
}
