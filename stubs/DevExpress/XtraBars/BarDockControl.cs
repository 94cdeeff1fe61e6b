// Stands in for the DevExpress WinForms suite (commercial, not served here), built on
// System.Windows.Forms: the area along one side of the form that holds the docked bars.
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// Stacks its bars one per row, in order of DockRow then DockCol, from the top (from the left
    /// on the form's left and right sides), and sizes itself to the bars shown.
    /// </summary>
    public class BarDockControl : Control
    {
        private bool Vertical
        {
            get { return Dock == DockStyle.Left || Dock == DockStyle.Right; }
        }

        internal void Arrange()
        {
            // Docking takes the last control first, so the first row goes to the end.
            foreach (ToolStrip strip in Controls.OfType<ToolStrip>().OrderBy(s => ((Bar)s.Tag).DockRow).ThenBy(s => ((Bar)s.Tag).DockCol).ToList())
            {
                strip.Dock = Vertical ? DockStyle.Left : DockStyle.Top;
                Controls.SetChildIndex(strip, 0);
            }
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int thickness = Controls.OfType<ToolStrip>().Where(s => ((Bar)s.Tag).Visible).Sum(s => Vertical ? s.Width : s.Height);
            if (Vertical)
            {
                Width = thickness;
            }
            else
            {
                Height = thickness;
            }
        }
    }
}
