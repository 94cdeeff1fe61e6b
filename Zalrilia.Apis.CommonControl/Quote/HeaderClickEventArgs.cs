using System;
using System.Drawing;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// A bottom tab or menu item of the quote list was clicked: either a plate code with the
    /// header position, or a category title with its goods filter.
    /// </summary>
    public class HeaderClickEventArgs : EventArgs
    {
        public HeaderClickEventArgs(string plateCode, Point position)
        {
            this.PlateCode = plateCode;
            this.Position = position;
        }

        public HeaderClickEventArgs(string title, string content)
        {
            this.Title = title;
            this.Content = content;
        }

        public string PlateCode { get; private set; }

        public Point Position { get; private set; }

        public string Title { get; private set; }

        public string Content { get; private set; }
    }
}
