using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.MultinomialCycView
{
    /// <summary>
    /// 多图窗体的操作(主窗体的多图工具栏通过它操作当前窗体)
    /// </summary>
    public interface IMulitViewOperate
    {
        /// <summary>
        /// 主品种(焦点图的品种)
        /// </summary>
        QuoteGoods MainGoods { get; }

        /// <summary>
        /// 按设置的图数重排
        /// </summary>
        void UpdateViewCount();

        void MovePrevPage();

        void MoveNextPage();

        /// <summary>
        /// 切换周期
        /// </summary>
        void ChangeCyc(CycleType cyc);
    }
}
