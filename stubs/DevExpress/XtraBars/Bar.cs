// Stands in for the DevExpress WinForms suite (commercial, not served here), built on
// System.Windows.Forms: a bar shows its items on a strip (the manager's MainMenu on a MenuStrip,
// its StatusBar on a StatusStrip, others on a ToolStrip), docked in the manager's dock control
// on the side DockStyle names, or on a small floating window when DockStyle is None.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing.Animation;

namespace DevExpress.XtraBars
{
    public class Bar : Component, ISupportXtraAnimation
    {
        private readonly List<BarItem> items = new List<BarItem>();
        private BarManager manager;
        private ToolStrip strip;
        private Form floatForm;
        private BarDockStyle dockStyle = BarDockStyle.Top;
        private int dockRow;
        private int dockCol;
        private Point floatLocation;
        private Size floatSize;
        private bool visible = true;

        /// <summary>Raised whenever Visible changes, by code or by closing the floating window.</summary>
        public event EventHandler VisibleChanged;

        /// <summary>The caption of the floating window.</summary>
        public string Text { get; set; }

        /// <summary>Kept: bars move only when code sets DockStyle, not by dragging.</summary>
        public BarCanDockStyle CanDockStyle { get; set; }

        public BarDockStyle DockStyle
        {
            get { return dockStyle; }
            set { dockStyle = value; Place(); }
        }

        /// <summary>Row of the bar in its dock control; bars of one row sit side by side.</summary>
        public int DockRow
        {
            get { return dockRow; }
            set { dockRow = value; Place(); }
        }

        /// <summary>Position of the bar within its row.</summary>
        public int DockCol
        {
            get { return dockCol; }
            set { dockCol = value; Place(); }
        }

        /// <summary>Screen position of the floating window.</summary>
        public Point FloatLocation
        {
            get { return floatLocation; }
            set { floatLocation = value; Place(); }
        }

        /// <summary>Client size of the floating window; empty fits the items.</summary>
        public Size FloatSize
        {
            get { return floatSize; }
            set { floatSize = value; Place(); }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value)
                {
                    return;
                }
                visible = value;
                Place();
                if (VisibleChanged != null)
                {
                    VisibleChanged(this, EventArgs.Empty);
                }
            }
        }

        public void AddItem(BarItem item)
        {
            items.Add(item);
            if (manager != null)
            {
                manager.Register(item);
            }
            if (strip != null)
            {
                strip.Items.Add(item.CreateLink(strip is MenuStrip));
            }
        }

        public void AddItems(BarItem[] items)
        {
            foreach (BarItem item in items)
            {
                AddItem(item);
            }
        }

        /// <summary>The strip showing the bar; its parent is the dock control or floating window.</summary>
        Control ISupportXtraAnimation.OwnerControl
        {
            get { return Strip; }
        }

        internal BarManager Manager
        {
            get { return manager; }
            set
            {
                manager = value;
                foreach (BarItem item in items)
                {
                    manager.Register(item);
                }
                Place();
            }
        }

        internal ToolStrip Strip
        {
            get
            {
                if (strip == null)
                {
                    if (manager != null && manager.MainMenu == this)
                    {
                        strip = new MenuStrip();
                    }
                    else if (manager != null && manager.StatusBar == this)
                    {
                        strip = new StatusStrip { SizingGrip = false };
                    }
                    else
                    {
                        strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
                    }
                    strip.Tag = this;
                    foreach (BarItem item in items)
                    {
                        strip.Items.Add(item.CreateLink(strip is MenuStrip));
                    }
                }
                return strip;
            }
        }

        /// <summary>Puts the strip where DockStyle says, once the manager has its form.</summary>
        internal void Place()
        {
            if (manager == null || manager.Form == null || manager.Initializing)
            {
                return;
            }
            ToolStrip s = Strip;
            Control old = s.Parent;
            bool vertical = dockStyle == BarDockStyle.Left || dockStyle == BarDockStyle.Right;
            s.LayoutStyle = vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
            s.Visible = visible;
            if (dockStyle == BarDockStyle.None)
            {
                Form host = FloatForm;
                s.Dock = System.Windows.Forms.DockStyle.Fill;
                host.Controls.Add(s);
                host.Text = Text;
                host.Location = floatLocation;
                host.ClientSize = floatSize.IsEmpty ? s.GetPreferredSize(Size.Empty) : floatSize;
                host.Visible = visible;
            }
            else
            {
                if (floatForm != null)
                {
                    floatForm.Hide();
                }
                BarDockControl host = manager.GetDockControl(dockStyle);
                host.Controls.Add(s);
                host.Arrange();
            }
            if (old != null && old != s.Parent)
            {
                old.PerformLayout();
            }
        }

        private Form FloatForm
        {
            get
            {
                if (floatForm == null)
                {
                    floatForm = new Form();
                    floatForm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                    floatForm.ShowInTaskbar = false;
                    floatForm.StartPosition = FormStartPosition.Manual;
                    floatForm.Owner = manager.Form.FindForm();
                    // Closing the window hides the bar; the window is kept for the next showing.
                    floatForm.FormClosing += delegate(object sender, FormClosingEventArgs e)
                    {
                        if (e.CloseReason == CloseReason.UserClosing)
                        {
                            e.Cancel = true;
                            Visible = false;
                        }
                    };
                }
                return floatForm;
            }
        }
    }
}
