/*
 * Records a dated change to one group of an exchange. Equality and hashing use only Exchange and
 * Group, so Date and Mark play no part in matching. A hash set therefore keeps one change per
 * exchange and group pair.
 */
using System;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 交易所分组的状态变更. Two changes are equal when they are for the same exchange and group.
    /// </summary>
    public class ExchangeChange
    {
        /// <summary>
        /// An integer group is stored as its decimal text, so group 3 equals the string "3".
        /// </summary>
        public ExchangeChange(string exchange, int group, DateTime date)
            : this(exchange, group.ToString(), date)
        {
        }

        public ExchangeChange(string exchange, string group, DateTime date)
        {
            this.Exchange = exchange;
            this.Group = group;
            this.Date = date;
        }

        public string Exchange { get; private set; }

        public string Group { get; private set; }

        public DateTime Date { get; private set; }

        public string Mark { get; set; }

        public override bool Equals(object obj)
        {
            ExchangeChange other = obj as ExchangeChange;
            return other != null && other.Exchange == this.Exchange && other.Group == this.Group;
        }

        public override int GetHashCode()
        {
            // Equal pairs always join to the same text, for example "12 3", so the hash agrees
            // with Equals.
            return (this.Exchange + " " + this.Group).GetHashCode();
        }
    }
}
