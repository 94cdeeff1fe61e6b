using System.Collections.Generic;
using FINANCEPRICELib;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// What QuoteChartManager knows of one chart view: its goods, indexes (name and area: 1 main,
    /// 2 sub), overlay goods and whether its drawing lines are hidden.
    /// </summary>
    internal class ChartViewState
    {
        public ChartViewState()
        {
            this.Indexes = new List<KeyValuePair<string, int>>();
            this.AppendWares = new List<WareAttributeClass>();
        }

        public WareAttributeClass Ware { get; set; }

        public List<KeyValuePair<string, int>> Indexes { get; private set; }

        public List<WareAttributeClass> AppendWares { get; private set; }

        public bool DrawHidden { get; set; }
    }
}
