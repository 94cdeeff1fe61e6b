/*
 * Hands out one shared rolling quote window, creating a new one when none has been made yet or the
 * previous one was disposed after closing.
 */
namespace Zalrilia.Apis.RollingQuote
{
    /// <summary>
    /// 滚动行情: 主窗体隐藏时代替它的小窗口
    /// </summary>
    public static class RollingManager
    {
        private static RollingQuoteForm m_MainUse;

        /// <summary>
        /// 滚动行情窗口; 关闭后再取得新的窗口
        /// </summary>
        public static RollingQuoteForm MainUse
        {
            get
            {
                if (m_MainUse == null || m_MainUse.IsDisposed)
                {
                    m_MainUse = new RollingQuoteForm();
                }
                return m_MainUse;
            }
        }
    }
}
