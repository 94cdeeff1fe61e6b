/*
 * Bundles a news response: its date and its news list, both fixed at construction, plus a settable
 * Mark that is never null until it is assigned null. The list is stored by reference, so changes
 * made by the creator or through List are seen by both, and a null list is stored as is.
 */
using System;
using System.Collections.ObjectModel;

namespace Zalrilia.Apis.Data.CommResponse
{
    /// <summary>
    /// 资讯应答数据
    /// </summary>
    public class NewsResponseData
    {
        private DateTime m_SendDate;
        private Collection<QuoteNewsLine> m_List;
        private string m_Mark = string.Empty;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sendDate">应答日期</param>
        /// <param name="list">资讯列表</param>
        public NewsResponseData(DateTime sendDate, Collection<QuoteNewsLine> list)
        {
            m_SendDate = sendDate;
            m_List = list;
        }

        /// <summary>应答日期</summary>
        public DateTime SendDate
        {
            get { return m_SendDate; }
        }

        /// <summary>资讯列表</summary>
        public Collection<QuoteNewsLine> List
        {
            get { return m_List; }
        }

        /// <summary>标记</summary>
        public string Mark
        {
            get { return m_Mark; }
            set { m_Mark = value; }
        }
    }
}
