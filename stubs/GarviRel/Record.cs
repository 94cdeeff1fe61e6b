// Stand-in for the native trade API (GarviRel COM library), played in-process: a keyed record of rows.
namespace GarviRel
{
    public class Record
    {
        private Rows rows;

        public string Key { get; set; }

        public void SetRows(Rows pRows)
        {
            rows = pRows;
        }

        public void GetRows(out Rows ppRows)
        {
            if (rows == null)
                rows = new RowsClass();
            ppRows = rows;
        }
    }

    public class RecordClass : Record
    {
    }
}
