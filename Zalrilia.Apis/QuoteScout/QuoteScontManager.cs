/*
 * Holds the single alarm window and ties it to the on/off switch in QuoteScoutOption. Opening
 * creates the window when needed and turns alarms on; clearing turns them off and disposes the
 * window.
 */
using System.Windows.Forms;

namespace Zalrilia.Apis.QuoteScout
{
    /// <summary>
    /// 条件预警窗体管理
    /// </summary>
    public static class QuoteScontManager
    {
        private static ConditionVigilanceForm m_ConditionVigilance = null;
        private static bool m_IsDisposedConditionVigilance = true;

        /// <summary>
        /// 主窗体, 预警窗体的所有者
        /// </summary>
        public static Form MainForm { get; set; }

        /// <summary>
        /// 预警窗体是否已经关闭
        /// </summary>
        public static bool IsDisposedConditionVigilance
        {
            get { return m_IsDisposedConditionVigilance; }
            set { m_IsDisposedConditionVigilance = value; }
        }

        /// <summary>
        /// 打开预警窗体并开启预警
        /// </summary>
        public static ConditionVigilanceForm OpenConditionVigilance()
        {
            if (m_ConditionVigilance == null || m_ConditionVigilance.IsDisposed)
            {
                m_ConditionVigilance = new ConditionVigilanceForm();
                // Owner is set only when the window is created, so MainForm must be assigned
                // before the first open.
                m_ConditionVigilance.Owner = MainForm;
            }
            // The setter ignores an unchanged value, so repeated opens don't send new quote
            // requests.
            QuoteScoutOption.IsStartAlarm = true;
            return m_ConditionVigilance;
        }

        /// <summary>
        /// 预警商品设置窗体
        /// </summary>
        public static Form OpenVigilanceSet()
        {
            return new VigilanceSetForm();
        }

        /// <summary>
        /// 停止预警并关闭预警窗体
        /// </summary>
        public static void ClearConditionVigilance()
        {
            // Alarms are switched off before disposing, so ticks arriving in the meantime raise no
            // alarms.
            QuoteScoutOption.IsStartAlarm = false;
            if (m_ConditionVigilance != null && !m_ConditionVigilance.IsDisposed)
            {
                m_ConditionVigilance.Dispose();
            }
            // Dropping the reference makes the next open build a new window.
            m_ConditionVigilance = null;
            m_IsDisposedConditionVigilance = true;
        }
    }
}
