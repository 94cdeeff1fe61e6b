namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 新闻类别. The names of two versions are kept; names for one kind are aliases.
    /// </summary>
    public enum NewsKind
    {
        All = 0,
        New = All,
        Rolling = All,
        CompanyNews = 1,
        Company = CompanyNews,
        FinanceNews = 2,
        Finance = FinanceNews,
        NominalGold = 3,
        /// <summary>
        /// 类别数目
        /// </summary>
        KindCount = 4
    }
}
