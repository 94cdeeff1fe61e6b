// Stands in for the DevExpress WinForms suite (commercial, not served here), built on
// System.Windows.Forms: the manager owning a form's bars, items and dock controls.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarManager : Component, ISupportInitialize
    {
        private readonly BarItems items;
        private readonly Bars bars;
        private readonly Collection<BarDockControl> dockControls = new Collection<BarDockControl>();
        private Control form;

        public BarManager()
        {
            items = new BarItems(this);
            bars = new Bars(this);
        }

        public BarManager(IContainer container)
            : this()
        {
            container.Add(this);
        }

        /// <summary>Every item of the manager, also those put on bars and sub menus in code.</summary>
        public BarItems Items { get { return items; } }

        public Bars Bars { get { return bars; } }

        public Collection<BarDockControl> DockControls { get { return dockControls; } }

        public ImageList Images { get; set; }

        /// <summary>The bar shown as the form's menu.</summary>
        public Bar MainMenu { get; set; }

        /// <summary>The bar shown as the form's status bar.</summary>
        public Bar StatusBar { get; set; }

        /// <summary>The form (or control) whose sides hold the dock controls.</summary>
        public Control Form
        {
            get { return form; }
            set
            {
                if (form != null)
                {
                    form.ControlAdded -= form_ControlAdded;
                }
                form = value;
                if (form != null)
                {
                    form.ControlAdded += form_ControlAdded;
                }
                PlaceBars();
            }
        }

        public event HighlightedLinkChangedEventHandler HighlightedLinkChanged;

        /// <summary>Closes every open menu of the bars.</summary>
        public void CloseMenus()
        {
            foreach (Bar bar in bars)
            {
                foreach (ToolStripItem link in bar.Strip.Items)
                {
                    ToolStripDropDownItem dropDown = link as ToolStripDropDownItem;
                    if (dropDown != null)
                    {
                        dropDown.HideDropDown();
                    }
                }
            }
        }

        void ISupportInitialize.BeginInit()
        {
            Initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            Initializing = false;
            PlaceBars();
        }

        /// <summary>While true (between BeginInit and EndInit) the bars are not placed.</summary>
        internal bool Initializing { get; private set; }

        internal void Register(BarItem item)
        {
            if (!items.Contains(item))
            {
                items.Add(item);
            }
        }

        internal void OnHighlightedLinkChanged(BarItemLink link)
        {
            if (HighlightedLinkChanged != null)
            {
                HighlightedLinkChanged(this, new HighlightedLinkChangedEventArgs(link));
            }
        }

        /// <summary>The dock control on the given side, made and put on the form if missing.</summary>
        internal BarDockControl GetDockControl(BarDockStyle style)
        {
            DockStyle dock = style == BarDockStyle.Left ? DockStyle.Left : style == BarDockStyle.Right ? DockStyle.Right
                : style == BarDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top;
            BarDockControl control = dockControls.FirstOrDefault(c => c.Dock == dock);
            if (control == null)
            {
                control = new BarDockControl { Dock = dock };
                dockControls.Add(control);
            }
            if (control.Parent == null)
            {
                form.Controls.Add(control);
            }
            return control;
        }

        private void PlaceBars()
        {
            if (form == null || Initializing)
            {
                return;
            }
            foreach (Bar bar in bars)
            {
                bar.Place();
            }
            SendDockControlsBack();
        }

        /// <summary>
        /// Keeps the dock controls at the back of the form's z-order, so they dock first and take
        /// the form's edges (top and bottom outermost) before the form's other docked controls.
        /// </summary>
        private void SendDockControlsBack()
        {
            foreach (DockStyle dock in new[] { DockStyle.Left, DockStyle.Right, DockStyle.Bottom, DockStyle.Top })
            {
                foreach (BarDockControl control in dockControls)
                {
                    if (control.Dock == dock && control.Parent == form)
                    {
                        control.SendToBack();
                    }
                }
            }
        }

        private void form_ControlAdded(object sender, ControlEventArgs e)
        {
            SendDockControlsBack();
        }
    }

    public class BarItems : Collection<BarItem>
    {
        private readonly BarManager manager;

        internal BarItems(BarManager manager)
        {
            this.manager = manager;
        }

        public void AddRange(BarItem[] items)
        {
            foreach (BarItem item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, BarItem item)
        {
            base.InsertItem(index, item);
            item.Manager = manager;
        }
    }

    public class Bars : Collection<Bar>
    {
        private readonly BarManager manager;

        internal Bars(BarManager manager)
        {
            this.manager = manager;
        }

        public void AddRange(Bar[] bars)
        {
            foreach (Bar bar in bars)
            {
                Add(bar);
            }
        }

        protected override void InsertItem(int index, Bar bar)
        {
            base.InsertItem(index, bar);
            bar.Manager = manager;
        }
    }
}
