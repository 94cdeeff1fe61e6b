using System;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 资讯网页窗口的导航
    /// </summary>
    public interface IWebNavigate
    {
        event EventHandler Navigated;

        event EventHandler<WebSiteKeyPress> WebSiteKeyPressArg;

        bool CanGoBack { get; }

        bool CanGoForward { get; }

        void GoBack();

        void GoForward();

        void RefreshNavigate();
    }
}
