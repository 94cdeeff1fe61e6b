using System.Collections.Generic;
using FINANCEPRICELib;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// What QuoteChartManager knows of one chart view: its goods, cycle, adjustment, indexes
    /// (name and area: 1 main, 2 sub), overlay goods and drawing switches.
    /// </summary>
    internal class ChartViewState
    {
        public ChartViewState()
        {
            this.Indexes = new List<KeyValuePair<string, int>>();
            this.AppendWares = new List<WareAttributeClass>();
            this.DrawOn = true;
        }

        public WareAttributeClass Ware { get; set; }

        public int Cycle { get; set; }

        public int Rehabilitation { get; set; }

        public List<KeyValuePair<string, int>> Indexes { get; private set; }

        public List<WareAttributeClass> AppendWares { get; private set; }

        public bool DrawOn { get; set; }

        public bool DrawHidden { get; set; }

        public bool CrossLine { get; set; }
    }
}
