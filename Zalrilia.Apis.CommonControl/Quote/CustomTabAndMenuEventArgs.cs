using System;
using DevExpress.XtraTab;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// Hands a quote list's bottom tab strip to CategoryMenuManager, which adds the category tabs.
    /// The pages the list's designer made stay; only category pages are added and removed.
    /// </summary>
    public class CustomTabAndMenuEventArgs : EventArgs
    {
        public CustomTabAndMenuEventArgs(QuoteList list, XtraTabControl tabControl)
        {
            this.QuoteList = list;
            this.TabControl = tabControl;
            // The designer hides the headers; the strip is only usable with them shown.
            tabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
        }

        public QuoteList QuoteList { get; private set; }

        public XtraTabControl TabControl { get; private set; }

        /// <summary>
        /// Removes every page added for a category (its Tag is a CategoryMenuData).
        /// </summary>
        public void RemoveAllPage()
        {
            for (int i = this.TabControl.TabPages.Count - 1; i >= 0; i--)
            {
                XtraTabPage page = this.TabControl.TabPages[i];
                if (page.Tag is CategoryMenuData)
                {
                    this.TabControl.TabPages.Remove(page);
                }
            }
        }

        public void AddTabPage(XtraTabPage page, CategoryMenuData data)
        {
            page.Text = data.strModeName;
            page.Tag = data;
            page.PageVisible = data.Visible;
            this.TabControl.TabPages.Add(page);
        }

        public void ActivePage(XtraTabPage page)
        {
            this.TabControl.SelectedTabPage = page;
        }
    }
}
