// Stands in for the DevExpress WinForms suite (commercial, not served here), built on
// System.Windows.Forms: the appearance settings the project's designers write.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// Only True and False here; the DevExpress enum also has Default.
    /// </summary>
    public enum DefaultBoolean { True, False }

    /// <summary>
    /// Each of these enums has one member here; the DevExpress ones also have Default and other
    /// values, such as Near and Far.
    /// </summary>
    public enum HorzAlignment { Center }

    public enum VertAlignment { Center }

    public enum WordWrap { Wrap }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    /// <summary>Colours and font; each counts only when its Options.Use* flag is set.</summary>
    public class AppearanceObject
    {
        private readonly AppearanceOptions options = new AppearanceOptions();
        private readonly TextOptions textOptions = new TextOptions();

        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public AppearanceOptions Options { get { return options; } }
        public TextOptions TextOptions { get { return textOptions; } }

        internal Color GetBackColor(Color other) { return options.UseBackColor ? BackColor : other; }
        internal Color GetBorderColor(Color other) { return options.UseBorderColor ? BorderColor : other; }
        internal Color GetForeColor(Color other) { return options.UseForeColor ? ForeColor : other; }
        internal Font GetFont(Font other) { return options.UseFont && Font != null ? Font : other; }

        /// <summary>Gives the control the colours and font this appearance sets.</summary>
        internal void ApplyTo(Control control)
        {
            control.BackColor = GetBackColor(control.BackColor);
            control.ForeColor = GetForeColor(control.ForeColor);
            control.Font = GetFont(control.Font);
        }
    }

    public class SerializableAppearanceObject : AppearanceObject
    {
    }

    public class KeyShortcut
    {
        private readonly Keys key;

        /// <summary>
        /// The key is stored but not exposed here, unlike DevExpress, whose KeyShortcut gives it
        /// through Key.
        /// </summary>
        public KeyShortcut(Keys key)
        {
            this.key = key;
        }
    }
}
