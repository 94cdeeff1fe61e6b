/*
 * Holds one static BrokerCollection for the whole process; the property always returns that same
 * instance, so a change made through it is seen by every caller.
 */
namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 经纪管理：所有报价共用的经纪列表
    /// </summary>
    public static class BrokerManager
    {
        private static readonly BrokerCollection m_Brokers = new BrokerCollection();

        /// <summary>
        /// 已知经纪
        /// </summary>
        public static BrokerCollection Brokers
        {
            get { return m_Brokers; }
        }
    }
}
