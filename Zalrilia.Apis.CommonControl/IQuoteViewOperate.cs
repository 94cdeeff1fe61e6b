using System;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 报价图窗口提供给主窗体的操作
    /// </summary>
    public interface IQuoteViewOperate
    {
        /// <summary>
        /// 图表当前周期
        /// </summary>
        CycleType CurrCycleType { get; }

        /// <summary>
        /// 当前复权方式
        /// </summary>
        Rehanotation CurrRehanotation { get; }

        /// <summary>
        /// 图形是否在绘制
        /// </summary>
        bool IsDisplayDraw { get; }

        /// <summary>
        /// 报价图的主品种
        /// </summary>
        QuoteGoods MainGoods { get; }

        /// <summary>
        /// 切换走势、分时与K线
        /// </summary>
        void ChangeCycView(MenuItemMessage message);

        /// <summary>
        /// 左右平移图表的开关
        /// </summary>
        void MoveChart();

        void OpenPrevGoods();

        void OpenNextGoods();

        void ExportDataToExcel();

        /// <summary>
        /// 复权
        /// </summary>
        void ViewRehabilitation(Rehanotation ration);

        /// <summary>
        /// 画线，lineType 为画线工具的编号
        /// </summary>
        void DrawLine(int lineType);

        /// <summary>
        /// 图形的绘制状态，false 停用
        /// </summary>
        void SetChartDisplayState(bool flage);

        /// <summary>
        /// 重新载入投资日志
        /// </summary>
        void RepeatLoadInvestLog();

        /// <summary>
        /// 叠加品种改变
        /// </summary>
        void AddgoodsChange();

        /// <summary>
        /// 周期改变，工具栏按钮要随之改变
        /// </summary>
        event EventHandler OnChangeMenuStatus;

        event EventHandler<TradeDetailEventArgs> TradeDetailOpen;

        event EventHandler OpenRelevanceExpress;

        event EventHandler OpenDrawTool;

        event EventHandler OpenGoodsF10;

        /// <summary>
        /// 周期栏上选了周期
        /// </summary>
        event EventHandler CycChange;
    }
}
