// Stand-in for the native trade API (GarviRel COM library), played in-process: records in order.
using System.Collections.Generic;

namespace GarviRel
{
    public class Records
    {
        private readonly List<Record> list = new List<Record>();

        public int Count
        {
            get { return list.Count; }
        }

        public bool Add(Record pRecord)
        {
            if (pRecord == null)
                return false;
            list.Add(pRecord);
            return true;
        }

        public bool GetRecord(int index, out Record ppRecord)
        {
            ppRecord = index >= 0 && index < list.Count ? list[index] : null;
            return ppRecord != null;
        }

        public bool GetRecordByKey(string bstrKey, out Record ppRecord)
        {
            ppRecord = null;
            foreach (Record record in list)
            {
                if (string.Equals(record.Key, bstrKey, System.StringComparison.Ordinal))
                {
                    ppRecord = record;
                    break;
                }
            }
            return ppRecord != null;
        }
    }

    public class RecordsClass : Records
    {
    }
}
