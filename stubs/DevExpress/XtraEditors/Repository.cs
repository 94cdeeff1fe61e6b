// Stands in for the DevExpress WinForms suite (commercial, not served here), built on
// System.Windows.Forms: the editors' settings, and the editors they make for bar edit items.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public abstract class RepositoryItem : Component, ISupportInitialize
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        /// <summary>
        /// LookAndFeel and BorderStyle are stored but never used in this stub; DevExpress paints
        /// the editor by them.
        /// </summary>
        private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();
        private bool initializing;

        public AppearanceObject Appearance { get { return appearance; } }

        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }

        public BorderStyles BorderStyle { get; set; }

        void ISupportInitialize.BeginInit()
        {
            initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            initializing = false;
            OnChanged();
        }

        /// <summary>Raised when settings the editor shows change (after EndInit when initializing).</summary>
        internal event EventHandler Changed;

        internal void OnChanged()
        {
            if (!initializing && Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }

        /// <summary>The control showing a bar edit item's value; pick is called with a value the user chooses.</summary>
        internal virtual Control CreateEditor(Action<object> pick)
        {
            return new Label { AutoSize = true };
        }

        internal virtual void Show(Control editor, object value)
        {
            editor.Text = value == null ? string.Empty : value.ToString();
        }

        internal static void ShowValue(RepositoryItem item, Control editor, object value)
        {
            if (item != null)
            {
                item.Show(editor, value);
            }
            else
            {
                editor.Text = value == null ? string.Empty : value.ToString();
            }
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private readonly AppearanceObject appearanceFocused = new AppearanceObject();

        public AppearanceObject AppearanceFocused { get { return appearanceFocused; } }

        public DefaultBoolean AllowNullInput { get; set; }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private readonly EditorButtonCollection buttons = new EditorButtonCollection();

        public RepositoryItemButtonEdit()
        {
            buttons.Changed += delegate { OnChanged(); };
        }

        public EditorButtonCollection Buttons { get { return buttons; } }

        public BorderStyles ButtonsStyle { get; set; }

        public TextEditStyles TextEditStyle { get; set; }
    }

    public class ComboBoxItemCollection : Collection<object>
    {
        internal event EventHandler Changed;

        /// <summary>
        /// Replacing an item by index does not raise Changed in this stub, so the combo box keeps
        /// the old item; DevExpress shows the new one.
        /// </summary>
        protected override void InsertItem(int index, object item)
        {
            base.InsertItem(index, item);
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            OnChanged();
        }

        private void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private readonly ComboBoxItemCollection items = new ComboBoxItemCollection();
        private readonly AppearanceObject appearanceDropDown = new AppearanceObject();

        public ComboBoxItemCollection Items { get { return items; } }

        public AppearanceObject AppearanceDropDown { get { return appearanceDropDown; } }

        public KeyShortcut CloseUpKey { get; set; }

        public int DropDownRows { get; set; }

        /// <summary>Raised when the editor's selected item changes, by the user or by code.</summary>
        public event EventHandler SelectedValueChanged;

        internal void OnSelectedValueChanged(object editor)
        {
            if (SelectedValueChanged != null)
            {
                SelectedValueChanged(editor, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// With no overrides, this shows its value as plain text in a label, unlike DevExpress, which
    /// shows a check box.
    /// </summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
    }

    /// <summary>
    /// With no overrides, this shows its value as plain text in a label, unlike DevExpress, which
    /// draws a progress bar.
    /// </summary>
    public class RepositoryItemProgressBar : RepositoryItem
    {
    }

    /// <summary>Shows the value as text beside a bar that keeps moving.</summary>
    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        internal override Control CreateEditor(Action<object> pick)
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            panel.Controls.Add(new Label { AutoSize = true, Anchor = AnchorStyles.Left });
            panel.Controls.Add(new ProgressBar { Size = new Size(100, 16), Style = ProgressBarStyle.Marquee });
            return panel;
        }

        internal override void Show(Control editor, object value)
        {
            base.Show(editor.Controls[0], value);
        }
    }

    /// <summary>One radio button per item; choosing one raises EditValueChanging with its value.</summary>
    public class RepositoryItemRadioGroup : RepositoryItem
    {
        private readonly RadioGroupItemCollection items = new RadioGroupItemCollection();

        public RadioGroupItemCollection Items { get { return items; } }

        public event ChangingEventHandler EditValueChanging;

        internal void OnEditValueChanging(ChangingEventArgs e)
        {
            if (EditValueChanging != null)
            {
                EditValueChanging(this, e);
            }
        }

        internal override Control CreateEditor(Action<object> pick)
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
            foreach (RadioGroupItem item in items)
            {
                RadioButton button = new RadioButton { Text = item.Description, Tag = item.Value, AutoCheck = false, Margin = Padding.Empty };
                button.Size = new Size(TextRenderer.MeasureText(item.Description, button.Font).Width + 24, 22);
                object value = item.Value;
                button.Click += delegate { pick(value); };
                panel.Controls.Add(button);
            }
            return panel;
        }

        internal override void Show(Control editor, object value)
        {
            foreach (RadioButton button in editor.Controls)
            {
                button.Checked = Equals(button.Tag, value);
            }
        }
    }
}
