// Stands in for the DevExpress WinForms suite (commercial, not served here), built on
// System.Windows.Forms: the button editor and the combo box editor.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Shows a button for each of Properties.Buttons (a label, as Mono clips a short button's text);
    /// a click focuses the editor and raises ButtonClick.
    /// </summary>
    public class ButtonEdit : Control
    {
        private readonly RepositoryItemButtonEdit properties;
        private readonly List<Label> buttons = new List<Label>();

        public ButtonEdit()
            : this(new RepositoryItemButtonEdit())
        {
        }

        internal ButtonEdit(RepositoryItemButtonEdit properties)
        {
            this.properties = properties;
            properties.Changed += delegate { ApplyProperties(); };
        }

        public RepositoryItemButtonEdit Properties { get { return properties; } }

        public event ButtonPressedEventHandler ButtonClick;

        /// <summary>Remakes the buttons and colours from Properties; a button without a width fills the editor.</summary>
        internal virtual void ApplyProperties()
        {
            properties.Appearance.ApplyTo(this);
            foreach (Label button in buttons)
            {
                Controls.Remove(button);
                button.Dispose();
            }
            buttons.Clear();
            foreach (EditorButton editorButton in properties.Buttons)
            {
                if (!editorButton.Visible || editorButton.Kind == ButtonPredefines.Combo)
                {
                    continue;
                }
                EditorButton pressed = editorButton;
                Label button = new Label { Text = editorButton.Caption, Enabled = editorButton.Enabled, TextAlign = ContentAlignment.MiddleCenter };
                // A button without a width fills the whole editor in this stub, and there is no
                // text box; DevExpress gives such a button an automatic width beside the text
                // area.
                button.Dock = editorButton.Width > 0 || this is ComboBoxEdit ? DockStyle.Right : DockStyle.Fill;
                button.Width = editorButton.Width > 0 ? editorButton.Width : 20;
                if (editorButton.Appearance != null)
                {
                    editorButton.Appearance.ApplyTo(button);
                }
                button.Click += delegate
                {
                    Focus();
                    OnButtonClick(pressed);
                };
                Controls.Add(button);
                buttons.Add(button);
            }
        }

        private void OnButtonClick(EditorButton button)
        {
            if (ButtonClick != null)
            {
                ButtonClick(this, new ButtonPressedEventArgs(button));
            }
        }
    }

    /// <summary>A drop-down list of Properties.Items beside the Glyph buttons.</summary>
    public class ComboBoxEdit : ButtonEdit
    {
        /// <summary>
        /// The list is always DropDownList in this stub, whatever Properties.TextEditStyle says,
        /// unlike DevExpress, where TextEditStyle decides whether text can be typed.
        /// </summary>
        private readonly ComboBox comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, FlatStyle = FlatStyle.Flat, Dock = DockStyle.Fill };

        public ComboBoxEdit()
            : base(new RepositoryItemComboBox())
        {
            Controls.Add(comboBox);
            comboBox.SelectedIndexChanged += delegate { Properties.OnSelectedValueChanged(this); };
            comboBox.DropDownClosed += delegate
            {
                if (Closed != null)
                {
                    Closed(this, new ClosedEventArgs());
                }
            };
            comboBox.GotFocus += delegate { OnGotFocus(EventArgs.Empty); };
            Properties.Items.Changed += delegate
            {
                comboBox.Items.Clear();
                foreach (object item in Properties.Items)
                {
                    comboBox.Items.Add(item);
                }
            };
        }

        public new RepositoryItemComboBox Properties
        {
            get { return (RepositoryItemComboBox)base.Properties; }
        }

        /// <summary>Setting it selects an item and raises Properties.SelectedValueChanged.</summary>
        public int SelectedIndex
        {
            get { return comboBox.SelectedIndex; }
            set { comboBox.SelectedIndex = value; }
        }

        public object SelectedItem
        {
            get { return comboBox.SelectedItem; }
        }

        public event ClosedEventHandler Closed;

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            Properties.Appearance.ApplyTo(comboBox);
            if (Properties.DropDownRows > 0)
            {
                comboBox.MaxDropDownItems = Properties.DropDownRows;
            }
        }
    }
}
