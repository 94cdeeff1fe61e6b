namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 经纪：以四位经纪编码标识
    /// </summary>
    public class Broker
    {
        private string m_Code;

        /// <summary>
        /// 创建并初始化 <see cref="Broker"/> 类的新实例
        /// </summary>
        /// <param name="code">四位经纪编码</param>
        public Broker(string code)
        {
            m_Code = code;
        }

        /// <summary>
        /// 经纪编码
        /// </summary>
        public string Code
        {
            get { return m_Code; }
        }
    }
}
