// Stand-in for FINANCEPRICELib, the native chart engine (see WareAttributeClass.cs). It keeps
// the goods it was given and, per view window, the goods shown and the commands received, and
// asks the window to repaint; the drawing itself is not rebuilt.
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
        private readonly Dictionary<string, List<string>> infos = new Dictionary<string, List<string>>();

        /// <summary>
        /// The folder the engine keeps its formulas and settings in.
        /// </summary>
        public string ConfigDirectory { get; private set; }

        public void Init(string configDirectory)
        {
            this.ConfigDirectory = configDirectory;
        }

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

        /// <summary>
        /// Keeps an ex-rights or news entry ("FQ", "Mine") of a goods for its views.
        /// </summary>
        public void AddInfo(string exchange, string code, string kind, string entry)
        {
            List<string> list;
            if (!infos.TryGetValue(exchange + "_" + code, out list))
            {
                infos[exchange + "_" + code] = list = new List<string>();
            }
            list.Add(kind + ":" + entry);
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
