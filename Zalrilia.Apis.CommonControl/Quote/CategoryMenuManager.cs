/*
 * Builds the category tabs of a quote list from static menu data. InitCustomTabAndMenu stores the
 * control it is given and, once Init has run, adds an optional nominal-quote tab and then one page
 * for each lstCategoryMenuData entry. Init sets the flag once and replays the build for a control
 * stored earlier, so a control can register before or after Init. InitNominalTab() turns the
 * nominal tab on. All state is static and shared by every caller.
 */
using System.Collections.Generic;
using Zalrilia.Apis.Data;
using System.Windows.Forms;
using System.Data;


namespace Zalrilia.Apis.CommonControl.Quote
{
    public static class CategoryMenuManager
    {
        /// <summary>
        /// Order here sets the order of the category pages, one page per entry.
        /// </summary>
        public static List<CategoryMenuData> lstCategoryMenuData = new List<CategoryMenuData>();

        public static List<CategoryMenuData> lstDefultMenuData = new List<CategoryMenuData>();

        public static DataTable dtMarketDetail = null;

        /// <summary>
        /// Set once by Init and never cleared here.
        /// </summary>
        private static bool inited;

        /// <summary>
        /// The last control handed to InitCustomTabAndMenu. RebuildCustomTabAndMenu and InsertPage
        /// dereference it, so a control must be registered before either runs.
        /// </summary>
        private static CustomTabAndMenuEventArgs listControl;

        public static void Init()
        {
            if (!inited)
            {
                inited = true;
                if (listControl != null && listControl.TabControl != null && !listControl.TabControl.IsDisposed)
                {
                    InitCustomTabAndMenu(listControl);
                }
            }
        }
        /// <summary>
        /// 自定义分类即时行情
        /// </summary>
        public static void RebuildCustomTabAndMenu()
        {
            // Clears every page, then rebuilds. Before Init the rebuild adds nothing, leaving the
            // tabs empty.
            listControl.RemoveAllPage();
            InitCustomTabAndMenu(listControl);
        }
        /// <summary>
        /// 自定义分类即时行情
        /// </summary>
        public static void InitCustomTabAndMenu(CustomTabAndMenuEventArgs e)
        {
            // Stored before the inited check so that a later Init can build this control.
            listControl = e;
            if (inited)
            {
                if (CanInitNominalTab)
                {
                    InitNominalTab(e);
                }
                foreach (CategoryMenuData data in lstCategoryMenuData)
                {
                    e.AddTabPage(new DevExpress.XtraTab.XtraTabPage(), data);
                }
            }
        }

        #region 名义行情

        /// <summary>
        /// Only the first insert of the nominal page activates it; later rebuilds insert it without
        /// changing the active page.
        /// </summary>
        private static bool PageActived = false;

        public static bool CanInitNominalTab = false;

        /// <summary>
        /// Passes the new page to InsertPage, since the MethodInvoker it runs under takes no
        /// arguments.
        /// </summary>
        private static DevExpress.XtraTab.XtraTabPage pageInsert = null;

        private static void InitNominalTab(CustomTabAndMenuEventArgs e)
        {
            if (QuoteCategoryManager.HasNominalQuote)
            {
                DevExpress.XtraTab.XtraTabPage tabPage = new DevExpress.XtraTab.XtraTabPage();

                CategoryMenuData nominalMenu = new CategoryMenuData();

                nominalMenu.strModeName = QuoteCategoryManager.NominalExchangeAbbr;

                nominalMenu.strSortFiler = QuoteCategoryManager.NominalQuoteFilterExpression;

                nominalMenu.Visible = true;

                tabPage.Text = nominalMenu.strModeName;

                tabPage.Tag = nominalMenu;

                tabPage.PageVisible = nominalMenu.Visible;

                pageInsert = tabPage;

                // Marshals the insert to the control's UI thread when called from another thread
                // with a live handle; otherwise it inserts on the calling thread.
                if (listControl.TabControl.IsHandleCreated && !listControl.TabControl.IsDisposed && listControl.TabControl.InvokeRequired)
                {
                    listControl.TabControl.Invoke(new MethodInvoker(InsertPage));
                }
                else
                {
                    InsertPage();
                }
            }
        }

        private static void InsertPage()
        {
            if (pageInsert != null)
            {
                // Index 1 puts the nominal tab second. It runs before the category pages are
                // added, so its position relates to pages already in the control.
                listControl.TabControl.TabPages.Insert(1, pageInsert);
                if (!PageActived)
                {
                    listControl.ActivePage(pageInsert);
                    PageActived = true;
                }
            }
        }

        /// <summary>
        /// Turns the nominal tab on once, and later calls do nothing. If Init has run and a live
        /// control is registered, the tab is built at once; before Init, Init builds it.
        /// </summary>
        public static void InitNominalTab()
        {
            if (!CanInitNominalTab)
            {
                CanInitNominalTab = true;
                if (inited && listControl != null && listControl.TabControl != null && !listControl.TabControl.IsDisposed)
                {
                    InitNominalTab(listControl);
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Data behind one category tab. The nominal tab fills only the name, the filter expression and
    /// Visible.
    /// </summary>
    public class CategoryMenuData
    {
        public string strModeCode;

        public string strModeName;

        public string strSortFiler;

        public System.Collections.ObjectModel.Collection<CategoryMenuData> lstSubCateMenuData;

        #region 显示隐藏

        private bool m_Visible = true;

        public bool Visible
        {
            get
            {
                return m_Visible;
            }
            set
            {
                m_Visible = value;
            }
        }

        #endregion
    }
}
