using System;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 系统首页的导航
    /// </summary>
    public interface IWebNavigateFistPage
    {
        event EventHandler Navigated;

        event EventHandler<FunctionExcuteArgs> FunctionEnter;

        bool CanGoBack { get; }

        bool CanGoForward { get; }

        void GoBack();

        void GoForward();

        void RefreshNavigate();
    }
}
