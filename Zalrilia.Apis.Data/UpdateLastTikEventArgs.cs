using System;
using System.Collections.Generic;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 一批报价快照已应用到报价商品
    /// </summary>
    public class UpdateLastTikEventArgs : EventArgs
    {
        private IEnumerable<LastTikQuote> m_QuoteTiks;

        /// <summary>
        /// 创建并初始化 <see cref="UpdateLastTikEventArgs"/> 类的新实例
        /// </summary>
        /// <param name="quoteTiks">已应用的报价快照</param>
        public UpdateLastTikEventArgs(IEnumerable<LastTikQuote> quoteTiks)
        {
            m_QuoteTiks = quoteTiks;
        }

        /// <summary>
        /// 已应用的报价快照
        /// </summary>
        public IEnumerable<LastTikQuote> QuoteTiks
        {
            get { return m_QuoteTiks; }
        }
    }
}
