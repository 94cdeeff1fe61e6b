using System;
using System.Data;
using DevExpress.XtraGrid.Columns;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.QuoteList
{
    /// <summary>
    /// 行情列表窗体的操作(主窗体的列表工具栏与菜单通过它操作当前列表)
    /// </summary>
    public interface IQuoteListOperate
    {
        /// <summary>
        /// 打开关联报价
        /// </summary>
        event EventHandler OpenRelevanceExpress;

        /// <summary>
        /// 主品种(焦点行的品种)
        /// </summary>
        QuoteGoods MainGoods { get; }

        /// <summary>
        /// 列表的全部商品行
        /// </summary>
        DataRow[] GoodsRow { get; }

        /// <summary>
        /// 主品种在商品行中的序号
        /// </summary>
        int GoodsIndex { get; }

        /// <summary>
        /// 字体样式
        /// </summary>
        QuoteGridFontStyle FontStyle { get; set; }

        /// <summary>
        /// 当前可显示的品种
        /// </summary>
        GoodsKeyedCollection DataSource { get; }

        /// <summary>
        /// 可显示列集合
        /// </summary>
        GridColumnCollection Columns { get; }

        void MoveFirst();

        void MovePrev();

        void MovePrevPage();

        void MoveNext();

        void MoveNextPage();

        void MoveLast();
    }
}
