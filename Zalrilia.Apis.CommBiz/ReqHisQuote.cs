/*
 * Numbers the history-quote request kinds from 0 to 7. ReqHisQuoteTik has no explicit value, so it
 * takes 1 by following ReqHisQuoteMultiLine = 0.
 */
namespace Zalrilia.Apis.CommBiz
{
    public enum ReqHisQuote
    {
        ReqHisQuoteMultiLine = 0 ,//0		根据时间段请求多行数据数据

        ReqHisQuoteTik, //1		当日所有五档分钟行情数据,,请求不分段的一整天数据

        ReqHisQuoteNotify = 2, //		2		当日大事记时间数据请求

        ReqHisQuoteSort = 3, //	    3		请求分时请求,根据指定的GoodsCode进行排序

       ReqQuoteExchangeDate = 4,//	4		根据交易所编号请求交易所对应的日期情况(区间)
							   //请求交易所商品的开始日期TIME1，和结束日期TIME2

        ReqHisQuoteSortMultiCol = 5,//		5		请求分时请求,根据指定的商品分组排序

        ReqHisOpenClose = 6,//		6		实时开收盘标志

        RequestConditionVigilanceExtendInfom = 7,//		7		请求条件预警推送信息
    }
}
