namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// 复权方式. The names of three versions are kept; names for one value are aliases.
    /// </summary>
    public enum Rehanotation
    {
        NO = 0,
        未复权 = NO,
        menuToolBarRehanotationNon = NO,
        BEFORE = 1,
        前复权 = BEFORE,
        menuToolBarRehanotationBefore = BEFORE,
        AFTER = 2,
        后复权 = AFTER,
        menuToolBarRehanotationAfter = AFTER,
        等比前复权 = 3,
        menuToolBarRehanotationBoth = 等比前复权,
        None = 4
    }
}
