// Stands in for the DevExpress WinForms suite (commercial, not served here), built on
// System.Windows.Forms: namespaces the project's files import without using a type from them.
namespace DevExpress.Data { internal static class NamespaceMark { } }
namespace DevExpress.Data.Filtering { internal static class NamespaceMark { } }
namespace DevExpress.Skins { internal static class NamespaceMark { } }
namespace DevExpress.XtraBars.Controls { internal static class NamespaceMark { } }
namespace DevExpress.XtraBars.Docking { internal static class NamespaceMark { } }
namespace DevExpress.XtraBars.Helpers { internal static class NamespaceMark { } }
namespace DevExpress.XtraGrid { internal static class NamespaceMark { } }
