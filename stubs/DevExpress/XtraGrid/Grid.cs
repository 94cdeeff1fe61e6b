// Stands in for the DevExpress WinForms suite (commercial, not served here), built on
// System.Windows.Forms: the grid column, focus and state types the quote grid exposes.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public string FieldName { get; set; }

        public string Caption { get; set; }

        public int Width { get; set; }

        public bool Visible { get; set; }

        /// <summary>Position among the shown columns.</summary>
        public int VisibleIndex { get; set; }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        /// <summary>Raised when columns are added, removed or cleared, so the grid redraws.</summary>
        public event EventHandler CollectionChanged;

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            this.OnCollectionChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            this.OnCollectionChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            this.OnCollectionChanged();
        }

        private void OnCollectionChanged()
        {
            if (this.CollectionChanged != null)
            {
                this.CollectionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>Adds a shown column after the shown ones.</summary>
        public GridColumn AddVisible(string fieldName, string caption)
        {
            int visibleIndex = 0;
            foreach (GridColumn item in this)
            {
                if (item.Visible)
                {
                    visibleIndex++;
                }
            }
            GridColumn column = new GridColumn { FieldName = fieldName, Caption = caption, Visible = true, VisibleIndex = visibleIndex, Width = 75 };
            this.Add(column);
            return column;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class FocusedRowChangedEventArgs : EventArgs
    {
        private readonly int focusedRowHandle;

        public FocusedRowChangedEventArgs(int focusedRowHandle)
        {
            this.focusedRowHandle = focusedRowHandle;
        }

        public int FocusedRowHandle { get { return focusedRowHandle; } }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridState { Normal }
}
