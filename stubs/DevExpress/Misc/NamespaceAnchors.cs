// Stand-in for the DevExpress WinForms control suite: namespaces the program imports but takes no type from.
// Each holds one internal marker so that the import resolves.
namespace DevExpress.Data.Extensions { internal static class NamespaceMarker { } }
namespace DevExpress.Mvvm.Native { internal static class NamespaceMarker { } }
namespace DevExpress.Skins.Info { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Text { internal static class NamespaceMarker { } }
namespace DevExpress.XtraBars.Helpers { internal static class NamespaceMarker { } }
namespace DevExpress.XtraBars.Navigation { internal static class NamespaceMarker { } }
namespace DevExpress.XtraEditors.Filtering { internal static class NamespaceMarker { } }
namespace DevExpress.XtraEditors.Filtering.Templates { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Controls { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Localization { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Painters { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Views.Layout { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Views.Printing { internal static class NamespaceMarker { } }
namespace DevExpress.XtraSpellChecker.Parser { internal static class NamespaceMarker { } }
