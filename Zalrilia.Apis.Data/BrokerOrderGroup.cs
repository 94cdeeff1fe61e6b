using System.Collections.ObjectModel;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 经纪队列中的一组经纪，Key 为档位键（如 "-3s"）
    /// </summary>
    public class BrokerOrderGroup : Collection<Broker>
    {
        private string m_Key;

        /// <summary>
        /// 创建并初始化 <see cref="BrokerOrderGroup"/> 类的新实例
        /// </summary>
        /// <param name="key">档位键</param>
        public BrokerOrderGroup(string key)
        {
            m_Key = key;
        }

        /// <summary>
        /// 档位键
        /// </summary>
        public string Key
        {
            get { return m_Key; }
        }
    }
}
