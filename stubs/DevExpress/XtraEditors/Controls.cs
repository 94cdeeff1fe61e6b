// Stands in for the DevExpress WinForms suite (commercial, not served here), built on
// System.Windows.Forms: the editors' buttons, radio items, enums and event types.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { NoBorder, HotFlat }

    public enum TextEditStyles { HideTextEditor, DisableTextEditor }

    /// <summary>Combo: the drop-down button of a combo box; Glyph: a button showing its caption.</summary>
    public enum ButtonPredefines { Combo, Glyph }

    public class EditorButton
    {
        private readonly ButtonPredefines kind;
        private readonly int width;
        private readonly bool enabled;
        private readonly bool visible;
        private readonly AppearanceObject appearance;
        private string caption;

        /// <summary>
        /// isLeft, imageLocation, image and shortcut are ignored in this stub, unlike DevExpress,
        /// which places, draws and binds the button by them.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            HorzAlignment imageLocation, Image image, KeyShortcut shortcut, SerializableAppearanceObject appearance)
        {
            this.kind = kind;
            this.caption = caption;
            this.width = width;
            this.enabled = enabled;
            this.visible = visible;
            this.appearance = appearance;
        }

        /// <summary>
        /// toolTip is dropped in this stub; DevExpress keeps it as the button's tooltip.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            HorzAlignment imageLocation, Image image, KeyShortcut shortcut, SerializableAppearanceObject appearance, string toolTip, object tag)
            : this(kind, caption, width, enabled, visible, isLeft, imageLocation, image, shortcut, appearance)
        {
            Tag = tag;
        }

        public ButtonPredefines Kind { get { return kind; } }

        public object Tag { get; set; }

        /// <summary>The text on the button; the editor shows a new caption at once.</summary>
        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value;
                if (Owner != null)
                {
                    Owner.OnChanged();
                }
            }
        }

        /// <summary>Width in pixels; 0 or less fits the button to the editor.</summary>
        internal int Width { get { return width; } }
        internal bool Enabled { get { return enabled; } }
        internal bool Visible { get { return visible; } }
        internal AppearanceObject Appearance { get { return appearance; } }
        internal EditorButtonCollection Owner { get; set; }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        internal event EventHandler Changed;

        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton button in buttons)
            {
                Add(button);
            }
        }

        /// <summary>
        /// Only inserting raises Changed in this stub. DevExpress also updates the editor when a
        /// button is removed or replaced, but here those changes leave the shown buttons stale.
        /// </summary>
        protected override void InsertItem(int index, EditorButton button)
        {
            base.InsertItem(index, button);
            button.Owner = this;
            OnChanged();
        }

        internal void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        private readonly EditorButton button;

        public ButtonPressedEventArgs(EditorButton button)
        {
            this.button = button;
        }

        public EditorButton Button { get { return button; } }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ClosedEventArgs : EventArgs
    {
    }

    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);

    /// <summary>A value about to replace another; setting Cancel keeps the old one.</summary>
    public class ChangingEventArgs : CancelEventArgs
    {
        private readonly object oldValue;
        private readonly object newValue;

        public ChangingEventArgs(object oldValue, object newValue)
        {
            this.oldValue = oldValue;
            this.newValue = newValue;
        }

        public object OldValue { get { return oldValue; } }

        public object NewValue { get { return newValue; } }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class RadioGroupItem
    {
        private readonly object value;
        private readonly string description;

        public RadioGroupItem(object value, string description)
        {
            this.value = value;
            this.description = description;
        }

        public object Value { get { return value; } }

        public string Description { get { return description; } }
    }

    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        public void AddRange(RadioGroupItem[] items)
        {
            foreach (RadioGroupItem item in items)
            {
                Add(item);
            }
        }
    }
}
