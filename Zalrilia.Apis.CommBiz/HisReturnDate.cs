/*
 * Mutable holder that pairs returned data of any type with a size and the object that made the
 * request. Readers must cast Hisdate and Sender themselves.
 */
namespace Zalrilia.Apis.CommBiz
{
    public class HisReturnDate
    {
        private object m_hisdate;
        private int m_datesize;
        private object m_sender;
        /// <summary>
        /// 返回的数据
        /// </summary>
        public object Hisdate
        {
            get { return m_hisdate; }
            set { m_hisdate = value; }
        }
        /// <summary>
        /// Set on its own, and nothing ties it to Hisdate.
        /// </summary>
        public int Datesize
        {
            get { return m_datesize; }
            set { m_datesize = value; }
        }
        /// <summary>
        /// 请求对象
        /// </summary>
        public object Sender
        {
            get { return m_sender; }
            set { m_sender = value; }
        }

    }
}
