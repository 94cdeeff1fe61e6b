using System;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// A chart view asks for its context menu.
    /// </summary>
    public class MenuPopupEventArgs : EventArgs
    {
        public MenuPopupEventArgs(int hwnd, MenuType menuType)
        {
            this.Hwnd = hwnd;
            this.MenuType = menuType;
        }

        public int Hwnd { get; private set; }

        public MenuType MenuType { get; private set; }
    }
}
