/*
 * Gathers the UI switches and assets that one object type offers: which save, design and
 * table-design buttons show, and whether new objects can be added singly or in bulk, pasted or
 * imported from a file, with the captions and images for each. It also covers tree behaviour
 * (rename, delete, drag), visibility in the object browser, tab captions and default names for new
 * columns and parameters. The image properties give the type's icon plus deleted, new, updated and
 * user variants.
 */
using DevExpress.XtraBars;
using System.Drawing;

namespace Brivitro.App.ObjectTypesSupport.Interfaces
{
    public interface IObjectTypeUISupport
    {
        bool IsDesignTableBarButtonVisible { get; }
        bool IsOpenInWebSupported { get; }
        bool IsSaveButtonVisible { get; }
        bool IsDesignButtonVisible { get; }
        bool CanAddNewObject { get; }
        string AddNewObjectCaption { get; }
        Image AddNewObjectLargeImage { get; }
        Image AddNewObjectImage { get; }
        /// <summary>
        /// Nullable, so an implementation can leave the DevExpress bar button style unset rather
        /// than pick one.
        /// </summary>
        BarButtonStyle? AddNewObjectButtonStyle { get; }
        bool HasBulkAddObjects { get; }
        Image BulkAddObjectsLargeImage { get; }
        Image BulkAddObjectsImage { get; }
        bool CanBeDesignedManually { get; }
        Image DesignObjectLargeImage { get; }
        Image DesignObjectImage { get; }

        bool HasPasteDocument { get; }
        string PasteDocumentButtonCaption { get; }
        Image PasteDocumentButtonImage { get; }
        
        bool HasImportFromFile { get; }
        string ImportFromFileButtonCaption { get; }
        Image ImportFromFileButtonImage { get; }

        string DatabaseAddObjectCaption { get; }
        bool CanEditScriptInDesign { get; }
        bool IsVisibleInObjectBrowser { get; }
        bool HasExternalId { get; }
        bool HasSummaryControl { get; }
        bool CanBeRenamedOnTree { get; }
        bool CanBeDeletedFromTree { get; }
        bool HasTablesAndColumnsProgress { get; }
        string ColumnsTabCaption { get; }
        string NewColumnDefaultName { get; }
        string NewParameterDefaultName { get; }
        string ParametersTabCaption { get; }
        bool IsTypeAllowedForDragging { get; }
        Image ObjectTypeImage   { get; }
        Image ObjectTypeDeletedImage { get; }
        Image ObjectTypeNewImage { get; }
        Image ObjectTypeUpdatedImage { get; }
        Image ObjectTypeUserImage { get; }
        bool CanImportDescriptions { get; }
    }
}
