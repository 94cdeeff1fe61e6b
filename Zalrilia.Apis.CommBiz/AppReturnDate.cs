/*
 * Pairs a GarviRel RecordSet with the integer function code it belongs to. Both are plain
 * read-write properties with no checks, and they read null and zero until set.
 */
using Zalrilia.Apis.Data;
using GarviRel;

namespace Zalrilia.Apis.CommBiz
{
    public class AppReturnDate
    {
        #region "字段解释"
        private RecordSet m_recorddate;

        public RecordSet Recorddate
        {
            get { return m_recorddate; }
            set { m_recorddate = value; }
        }
        private int m_funcode;

        public int Funcode
        {
            get { return m_funcode; }
            set { m_funcode = value; }
        }
        #endregion
    }
}
