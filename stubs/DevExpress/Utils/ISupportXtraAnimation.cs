// Stands in for the DevExpress WinForms suite (commercial, not served here), built on
// System.Windows.Forms: the interface that gives the control showing a component.
using System.Windows.Forms;

namespace DevExpress.Utils.Drawing.Animation
{
    public interface ISupportXtraAnimation
    {
        Control OwnerControl { get; }
    }
}
