// Stands in for the DevExpress WinForms suite (commercial, not served here), built on
// System.Windows.Forms: the bar items. Each place an item is put in (a bar, a sub menu) gets its
// own ToolStripItem, its link; the item keeps every link showing its caption, state and image.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public abstract class BarItem : Component
    {
        private readonly List<ToolStripItem> links = new List<ToolStripItem>();
        private BarManager manager;
        private string caption = string.Empty;
        private bool enabled = true;
        private BarItemVisibility visibility = BarItemVisibility.Always;
        private int imageIndex = -1;

        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value ?? string.Empty;
                foreach (ToolStripItem link in links)
                {
                    link.Text = caption;
                }
            }
        }

        public string Description { get; set; }

        /// <summary>Right puts the item's links at the right end of their bar.</summary>
        public BarItemLinkAlignment Alignment { get; set; }

        public string Name { get; set; }

        public object Tag { get; set; }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                foreach (ToolStripItem link in links)
                {
                    link.Enabled = value;
                }
            }
        }

        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set
            {
                visibility = value;
                foreach (ToolStripItem link in links)
                {
                    link.Available = value == BarItemVisibility.Always;
                }
            }
        }

        /// <summary>Index of the item's image in the manager's Images.</summary>
        public int ImageIndex
        {
            get { return imageIndex; }
            set
            {
                imageIndex = value;
                foreach (ToolStripItem link in links)
                {
                    link.Image = Image;
                }
            }
        }

        public event ItemClickEventHandler ItemClick;

        public event ItemClickEventHandler ItemPress;

        /// <summary>Does what a click on the item does.</summary>
        public void PerformClick()
        {
            OnClick();
        }

        internal BarManager Manager
        {
            get { return manager; }
            set
            {
                manager = value;
                ImageIndex = imageIndex;
                OnManagerChanged();
            }
        }

        internal IEnumerable<ToolStripItem> Links
        {
            get { return links; }
        }

        private Image Image
        {
            get
            {
                ImageList images = manager == null ? null : manager.Images;
                return images != null && imageIndex >= 0 && imageIndex < images.Images.Count ? images.Images[imageIndex] : null;
            }
        }

        /// <summary>Makes a new link of the item, as a menu entry or as a strip item.</summary>
        internal ToolStripItem CreateLink(bool inMenu)
        {
            ToolStripItem link = CreateView(inMenu);
            link.Text = caption;
            link.Enabled = enabled;
            link.Available = visibility == BarItemVisibility.Always;
            link.Image = Image;
            link.Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            link.MouseEnter += delegate { OnHighlighted(new BarItemLink(this, link)); };
            link.MouseLeave += delegate { OnHighlighted(null); };
            links.Add(link);
            return link;
        }

        internal abstract ToolStripItem CreateView(bool inMenu);

        internal virtual void OnManagerChanged()
        {
        }

        internal virtual void OnClick()
        {
            RaiseItemClick();
        }

        internal void RaiseItemClick()
        {
            if (ItemClick != null)
            {
                ItemClick(this, new ItemClickEventArgs(this));
            }
        }

        internal void RaiseItemPress()
        {
            if (ItemPress != null)
            {
                ItemPress(this, new ItemClickEventArgs(this));
            }
        }

        private void OnHighlighted(BarItemLink link)
        {
            if (manager != null)
            {
                manager.OnHighlightedLinkChanged(link);
            }
        }
    }

    public class BarButtonItem : BarItem
    {
        internal override ToolStripItem CreateView(bool inMenu)
        {
            ToolStripItem view = inMenu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();
            view.Click += delegate { OnClick(); };
            return view;
        }
    }

    /// <summary>
    /// A click turns Checked over first, then raises ItemClick. Items of the manager sharing a
    /// GroupIndex other than 0 are a radio group: checking one unchecks the others, and a click
    /// leaves a checked one checked.
    /// </summary>
    public class BarCheckItem : BarItem
    {
        private bool isChecked;

        public int GroupIndex { get; set; }

        /// <summary>Raised whenever Checked changes, by a click or by code.</summary>
        public event ItemClickEventHandler CheckedChanged;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value)
                {
                    return;
                }
                isChecked = value;
                foreach (ToolStripItem link in Links)
                {
                    SetChecked(link);
                }
                if (value && GroupIndex != 0 && Manager != null)
                {
                    foreach (BarItem item in Manager.Items)
                    {
                        BarCheckItem other = item as BarCheckItem;
                        if (other != null && other != this && other.GroupIndex == GroupIndex)
                        {
                            other.Checked = false;
                        }
                    }
                }
                if (CheckedChanged != null)
                {
                    CheckedChanged(this, new ItemClickEventArgs(this));
                }
            }
        }

        internal override void OnClick()
        {
            Checked = GroupIndex != 0 || !Checked;
            base.OnClick();
        }

        internal override ToolStripItem CreateView(bool inMenu)
        {
            ToolStripItem view = inMenu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();
            SetChecked(view);
            view.Click += delegate { OnClick(); };
            return view;
        }

        private void SetChecked(ToolStripItem link)
        {
            ToolStripMenuItem menuItem = link as ToolStripMenuItem;
            if (menuItem != null)
            {
                menuItem.Checked = isChecked;
            }
            else
            {
                ((ToolStripButton)link).Checked = isChecked;
            }
        }
    }

    /// <summary>A text shown on a bar.</summary>
    public class BarStaticItem : BarItem
    {
        internal override ToolStripItem CreateView(bool inMenu)
        {
            return new ToolStripLabel();
        }
    }

    /// <summary>
    /// A sub menu: its links drop down the links of the items added to it. Opening it raises
    /// ItemPress, ItemClick and Popup, so handlers can set the items up first.
    /// </summary>
    public class BarSubItem : BarItem
    {
        private readonly List<BarItem> items = new List<BarItem>();

        public event EventHandler Popup;

        public void AddItem(BarItem item)
        {
            items.Add(item);
            if (Manager != null)
            {
                Manager.Register(item);
            }
            foreach (ToolStripDropDownItem link in Links)
            {
                link.DropDownItems.Add(item.CreateLink(true));
            }
        }

        public void AddItems(BarItem[] items)
        {
            foreach (BarItem item in items)
            {
                AddItem(item);
            }
        }

        internal override void OnManagerChanged()
        {
            foreach (BarItem item in items)
            {
                Manager.Register(item);
            }
        }

        internal override ToolStripItem CreateView(bool inMenu)
        {
            ToolStripDropDownItem view = inMenu ? new ToolStripMenuItem() : (ToolStripDropDownItem)new ToolStripDropDownButton();
            foreach (BarItem item in items)
            {
                view.DropDownItems.Add(item.CreateLink(true));
            }
            view.DropDownOpening += delegate
            {
                RaiseItemPress();
                RaiseItemClick();
                if (Popup != null)
                {
                    Popup(this, EventArgs.Empty);
                }
            };
            return view;
        }
    }

    /// <summary>An editor on a bar; Edit says which editor shows EditValue.</summary>
    public class BarEditItem : BarItem
    {
        private object editValue;

        public RepositoryItem Edit { get; set; }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                foreach (ToolStripControlHost link in Links)
                {
                    RepositoryItem.ShowValue(Edit, link.Control, value);
                }
            }
        }

        internal override ToolStripItem CreateView(bool inMenu)
        {
            Control editor = Edit != null ? Edit.CreateEditor(Pick) : new Label { AutoSize = true };
            RepositoryItem.ShowValue(Edit, editor, editValue);
            // An editor of fixed size keeps it on the bar.
            Size size = editor.Size;
            ToolStripControlHost host = new ToolStripControlHost(editor) { AutoSize = editor.AutoSize, Size = size };
            // Mono's host disposes its editor even when finalized, off the UI thread, and that
            // measures text with freed fonts and ends the process; the host goes with its bar.
            GC.SuppressFinalize(host);
            return host;
        }

        /// <summary>A value chosen in the editor: EditValueChanging may cancel it.</summary>
        private void Pick(object value)
        {
            ChangingEventArgs e = new ChangingEventArgs(editValue, value);
            RepositoryItemRadioGroup radioGroup = Edit as RepositoryItemRadioGroup;
            if (radioGroup != null)
            {
                radioGroup.OnEditValueChanging(e);
            }
            if (!e.Cancel)
            {
                EditValue = value;
            }
        }
    }
}
