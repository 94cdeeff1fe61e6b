// Stands in for the DevExpress WinForms suite (commercial, not served here), built on
// System.Windows.Forms: the look-and-feel settings the designers write (kept, drawn one way).
namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat }

    public class UserLookAndFeel
    {
        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; }
        public bool UseWindowsXPTheme { get; set; }
    }
}
