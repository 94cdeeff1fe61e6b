namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 盘口的一档委托：价格、委托量与委托笔数
    /// </summary>
    public class Commissioned
    {
        /// <summary>
        /// 创建并初始化 <see cref="Commissioned"/> 类的新实例
        /// </summary>
        public Commissioned(decimal price, int volume, int order)
        {
            Price = price;
            Volume = volume;
            Order = order;
        }

        /// <summary>
        /// 价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 委托量
        /// </summary>
        public int Volume { get; set; }

        /// <summary>
        /// 委托笔数
        /// </summary>
        public int Order { get; set; }
    }
}
