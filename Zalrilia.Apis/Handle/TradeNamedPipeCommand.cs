namespace Zalrilia.Apis.Handle
{
    /// <summary>
    /// 交易程序通过命名管道发来的命令
    /// </summary>
    public enum TradeNamedPipeCommand
    {
        /// <summary>
        /// 显示主窗体到指定位置, 参数: x,y,宽,高
        /// </summary>
        ShowForm = 1,

        /// <summary>
        /// 打开商品的行情图, 参数: 交易所代码,商品代码
        /// </summary>
        OpenGoods = 2
    }
}
