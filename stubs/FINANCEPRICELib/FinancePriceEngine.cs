// Stand-in for FINANCEPRICELib, the native chart engine (see WareAttributeClass.cs). It keeps
// the goods it was given and, per view window, the goods shown, and asks the window to repaint
// on a command; the drawing itself is not rebuilt.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FINANCEPRICELib
{
    /// <summary>
    /// The chart engine: goods by "exchange_code", views by window handle.
    /// </summary>
    public class FinancePriceEngine
    {
        private readonly Dictionary<string, WareAttributeClass> wares = new Dictionary<string, WareAttributeClass>();
        private readonly Dictionary<int, WareAttributeClass> views = new Dictionary<int, WareAttributeClass>();

        /// <summary>
        /// Adds or replaces a goods.
        /// </summary>
        public void SetWare(WareAttributeClass ware)
        {
            wares[ware.HqExchange + "_" + ware.Ware] = ware;
        }

        public WareAttributeClass GetWare(string exchange, string code)
        {
            WareAttributeClass ware;
            wares.TryGetValue(exchange + "_" + code, out ware);
            return ware;
        }

        /// <summary>
        /// Shows a goods in the view of a window, creating the view on first use.
        /// </summary>
        public void ShowWare(int hwnd, WareAttributeClass ware)
        {
            this.SetWare(ware);
            views[hwnd] = ware;
            Repaint(hwnd);
        }

        public void CloseView(int hwnd)
        {
            views.Remove(hwnd);
        }

        /// <summary>
        /// A command for a view; a view the engine does not hold ignores it.
        /// </summary>
        public void Command(int hwnd, int message, string wParam, string lParam)
        {
            if (views.ContainsKey(hwnd))
            {
                Repaint(hwnd);
            }
        }

        public void RefreshAll()
        {
            foreach (int hwnd in new List<int>(views.Keys))
            {
                Repaint(hwnd);
            }
        }

        private static void Repaint(int hwnd)
        {
            Control control = Control.FromHandle(new IntPtr(hwnd));
            if (control != null && !control.IsDisposed)
            {
                control.Invalidate();
            }
        }
    }
}
