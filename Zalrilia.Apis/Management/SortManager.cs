using DevExpress.XtraGrid.Columns;

namespace Zalrilia.Apis.Management
{
    /// <summary>
    /// 排序管理: 列表按某列排序
    /// </summary>
    public static class SortManager
    {
        /// <summary>
        /// 列表已按列排序: the grid sorts its own rows on a header click, so nothing more is asked
        /// of the servers.
        /// </summary>
        /// <param name="column">排序的列</param>
        public static void Manage(GridColumn column)
        {
        }
    }
}
