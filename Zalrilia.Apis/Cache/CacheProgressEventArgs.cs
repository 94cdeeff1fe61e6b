/*
 * Immutable event data carrying the load mode and the table about to load, or End once Load has
 * stored every table.
 */
using System;

namespace Zalrilia.Apis.Cache
{
    /// <summary>
    /// 缓存载入进度
    /// </summary>
    public class CacheProgressEventArgs : EventArgs
    {
        private CacheLoadMode m_Mode;
        private CacheType m_CurrentCache;

        /// <summary>
        /// Both values are fixed here; no member changes them afterwards.
        /// </summary>
        public CacheProgressEventArgs(CacheLoadMode mode, CacheType currentCache)
        {
            m_Mode = mode;
            m_CurrentCache = currentCache;
        }

        /// <summary>
        /// 载入方式
        /// </summary>
        public CacheLoadMode Mode
        {
            get { return m_Mode; }
        }

        /// <summary>
        /// 正在载入的缓存, End 表示载入结束
        /// </summary>
        public CacheType CurrentCache
        {
            get { return m_CurrentCache; }
        }
    }
}
