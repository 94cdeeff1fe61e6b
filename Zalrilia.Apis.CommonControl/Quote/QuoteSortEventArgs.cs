using System;
using DevExpress.XtraGrid.Columns;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// A column header of the quote grid was clicked to sort by it.
    /// </summary>
    public class QuoteSortEventArgs : EventArgs
    {
        public QuoteSortEventArgs(GridColumn sortInfo)
        {
            this.SortInfo = sortInfo;
        }

        /// <summary>
        /// The column to sort by.
        /// </summary>
        public GridColumn SortInfo { get; private set; }
    }
}
