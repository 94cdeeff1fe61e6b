// Stand-in for the native trade API (GarviRel COM library), played in-process: rows in order.
using System.Collections.Generic;

namespace GarviRel
{
    public class Rows
    {
        private readonly List<Row> list = new List<Row>();

        public int Count
        {
            get { return list.Count; }
        }

        public bool Add(Row pRow)
        {
            if (pRow == null)
                return false;
            list.Add(pRow);
            return true;
        }

        public bool GetRowByIndex(int index, out Row ppRow)
        {
            ppRow = index >= 0 && index < list.Count ? list[index] : null;
            return ppRow != null;
        }
    }

    public class RowsClass : Rows
    {
    }
}
