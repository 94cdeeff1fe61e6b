/*
 * Immutable event data for one alarm: the triggering condition, the last price, the quote time and
 * the display text. QuoteScoutOption builds it when a price crosses a line, and
 * ConditionVigilanceForm turns each one into a list row.
 */
using System;

namespace Zalrilia.Apis.QuoteScout.DataModel
{
    /// <summary>
    /// 条件预警的报警参数
    /// </summary>
    public class AlarmArg : EventArgs
    {
        public AlarmArg(PredictVigilance vigilance, decimal price, DateTime time, string message)
        {
            Vigilance = vigilance;
            Price = price;
            Time = time;
            Message = message;
        }

        /// <summary>
        /// 触发的预警条件
        /// </summary>
        public PredictVigilance Vigilance { get; private set; }

        /// <summary>
        /// 触发时的价格
        /// </summary>
        public decimal Price { get; private set; }

        /// <summary>
        /// 触发的行情时间
        /// </summary>
        public DateTime Time { get; private set; }

        /// <summary>
        /// 报警内容
        /// </summary>
        public string Message { get; private set; }
    }
}
