using System;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;

namespace Zalrilia.Apis.Information
{
    /// <summary>
    /// 系统首页: the navigation page of the information site. A link whose query is a bare
    /// function key (page.aspx?f10) is not followed: it raises FunctionEnter.
    /// </summary>
    public class SystemFristPageFrom : WebPageFrom, IWebNavigateFistPage
    {
        public event EventHandler<FunctionExcuteArgs> FunctionEnter;

        public SystemFristPageFrom()
        {
            InitializeComponent();
        }

        protected override void OnBrowserNavigating(WebBrowserNavigatingEventArgs e)
        {
            string query = e.Url == null ? string.Empty : e.Url.Query;
            if (query.Length > 1 && query.IndexOf('=') < 0)
            {
                e.Cancel = true;
                if (FunctionEnter != null)
                {
                    FunctionEnter(this, new FunctionExcuteArgs(e.Url.ToString()));
                }
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SystemFristPageFrom
            // 
            this.ClientSize = new System.Drawing.Size(800, 560);
            this.Name = "SystemFristPageFrom";
            this.ShowIcon = false;
            this.Text = "首页";
            this.ResumeLayout(false);
        }
    }
}
