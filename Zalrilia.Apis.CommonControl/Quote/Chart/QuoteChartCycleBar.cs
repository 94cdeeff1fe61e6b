/*
 * A strip of period tabs whose Tag holds the integer value of a CycleType. Choosing a tab parses
 * its Tag into CurrentCycle. Setting CurrentCycle selects the matching tab and raises
 * CurrentCycleChanged. Because the setter acts only on a real change, a selection that re-enters
 * the handler with the same value stops there and does not loop or raise the event twice.
 */
using System;
using System.Windows.Forms;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl.Quote.Chart
{
    public partial class QuoteChartCycleBar : UserControl
    {
        public QuoteChartCycleBar()
        { 
            InitializeComponent();
        }

        #region 属性
        private CycleType m_Current;

        /// <summary>
        /// 当前周期
        /// </summary>
        public CycleType CurrentCycle
        {
            get
            {
                return this.m_Current;
            }
            set
            {
                if (this.m_Current != value)
                {
                    // The field is updated before SelectPage, so any re-entry from the page change
                    // sees an equal value and returns.
                    this.m_Current = value;
                    this.SelectPage();
                    this.OnCurrentCycleChanged();
                }
            }
        }

        private void SelectPage()
        {
            foreach (DevExpress.XtraTab.XtraTabPage page in this.xtraTabControl1.TabPages)
            {
                // Matches the decimal text of the enum value; a value of 15 selects the tab tagged
                // "15". With no match the selection stays as it is.
                if (page.Tag.ToString() == string.Empty + (int)this.m_Current)
                {
                    this.xtraTabControl1.SelectedTabPage = page;
                    break;
                }
            }
        }
        #endregion

        #region 事件
        /// <summary>
        /// Key for this event's entry in the component's Events list.
        /// </summary>
        private static readonly object currentCycleChanged = new object();

        /// <summary>
        /// 当前周期发生改变时触发
        /// </summary>
        public event EventHandler CurrentCycleChanged
        {
            add { this.Events.AddHandler(QuoteChartCycleBar.currentCycleChanged, value); }
            remove { this.Events.RemoveHandler(QuoteChartCycleBar.currentCycleChanged, value); }
        }

        private void OnCurrentCycleChanged()
        {
            if (this.Events[QuoteChartCycleBar.currentCycleChanged] != null)
            {
                ((EventHandler)this.Events[QuoteChartCycleBar.currentCycleChanged]).Invoke(this, EventArgs.Empty);
            }
        } 
        #endregion

        private void xtraTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            int tag = 0;
            // A Tag that does not parse falls back to 0, the same value as the tab tagged "0".
            if (!int.TryParse(this.xtraTabControl1.SelectedTabPage.Tag.ToString(), out tag))
            {
                tag = 0;
            }
            this.CurrentCycle = (CycleType)tag;
        }
    }
}
