/*
 * Keeps one relevance window and reuses it for each goods opened, building a new one only after
 * the old one is disposed. Open sets the goods but doesn't show the window, and returns null for a
 * null goods.
 */
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.QuoteRelevance
{
    /// <summary>
    /// 联动(关联品种)窗口的管理: 一个窗口, 打开另一品种时换成该品种
    /// </summary>
    public static class RelevanceManager
    {
        private static RelevanceForm m_Form;

        /// <summary>
        /// 打开品种的关联品种与新闻
        /// </summary>
        public static RelevanceForm Open(QuoteGoods goods)
        {
            if (goods == null)
            {
                return null;
            }
            if (m_Form == null || m_Form.IsDisposed)
            {
                m_Form = new RelevanceForm();
            }
            m_Form.Goods = goods;
            return m_Form;
        }
    }
}
