/*
 * Holds cache response rows, each a dictionary from field name to value. Callers fill the rows
 * through the DataCollection getter, which always returns the one collection created with the
 * object.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Zalrilia.Apis.Data.CommResponse
{
    /// <summary>
    /// 缓存数据应答, 每行数据为一个字段名到值的字典
    /// </summary>
    public class CacheResponseData
    {
        private Collection<Dictionary<string, string>> m_DataCollection = new Collection<Dictionary<string, string>>();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sendDate">应答日期 (not kept)</param>
        public CacheResponseData(DateTime sendDate)
        {
        }

        /// <summary>数据行</summary>
        public Collection<Dictionary<string, string>> DataCollection
        {
            get { return m_DataCollection; }
        }
    }
}
