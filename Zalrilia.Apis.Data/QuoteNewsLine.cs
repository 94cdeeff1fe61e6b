/*
 * Holds one news headline with an Id fixed at construction and settable category, code, kind and
 * time fields.
 */
using System;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 一条新闻标题
    /// </summary>
    public class QuoteNewsLine
    {
        public QuoteNewsLine(int id)
        {
            this.Id = id;
        }

        public int Id { get; private set; }

        public int Category { get; set; }

        public string Code { get; set; }

        public string Title { get; set; }

        public int Kind { get; set; }

        public string KindName { get; set; }

        public DateTime Time { get; set; }

        public override string ToString()
        {
            // The headline shows as its Title wherever it is turned into text, and is null if no
            // title has been set.
            return this.Title;
        }
    }
}
