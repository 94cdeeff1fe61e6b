using System.Drawing.Printing;
using System.Windows.Forms;

namespace Zalrilia.Apis.Printing
{
    /// <summary>
    /// 打印管理
    /// </summary>
    public static class PrintManager
    {
        /// <summary>
        /// 打印预览: the document's pages in the preview window, from which they can be printed.
        /// </summary>
        public static void Preview(PrintDocument document)
        {
            using (PrintPreviewDialog dialog = new PrintPreviewDialog())
            {
                dialog.Document = document;
                dialog.UseAntiAlias = true;
                dialog.ShowDialog();
            }
        }
    }
}
