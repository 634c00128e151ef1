/*
 * Describes the view object type by overriding table-like defaults. It sets the View identity, a
 * blue diagram palette and the view icons. It enables manual design, bulk adding, script pasting,
 * parsing and editing, profiling and PDF export. Views also sit under a ViewContainer node and get
 * lineage created after manual adding.
 */
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using System.Drawing;
using Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase;
using Brivitro.Resources;
using DevExpress.XtraBars;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
    public class ViewObjectTypeSupport : TableLikeObjectTypeSupport
    {
        /// <summary>
        /// This identity ties these settings to the View value of the shared object type enum.
        /// </summary>
        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.View;
        public override Color DiagramObjectColor => ColorTranslator.FromHtml("#dff8ff");
        public override Color DiagramObjectColorDarkMode => ColorTranslator.FromHtml("#007B9F");
        public override Color DiagramObjectBorderColor => ColorTranslator.FromHtml("#00a1d0");
        public override bool CanBeProfiled => true;
        public override bool IsDesignTableBarButtonVisible => true;
        
        public override bool CanAddNewObject => true;
        public override Image AddNewObjectLargeImage => Resources.Resources.view_add_32;
        public override Image AddNewObjectImage => Resources.Resources.view_add_16;
        /// <summary>
        /// DropDown makes the add-view button open a menu instead of acting as a single click.
        /// </summary>
        public override BarButtonStyle? AddNewObjectButtonStyle => BarButtonStyle.DropDown;

        public override bool HasBulkAddObjects => true;
        public override Image BulkAddObjectsLargeImage => Resources.Resources.bulk_add_views_32;
        public override Image BulkAddObjectsImage => Resources.Resources.bulk_add_views_16;

        public override bool CanBeDesignedManually => true;
        public override Image DesignObjectLargeImage => Resources.Resources.design_view_32;
        public override Image DesignObjectImage => Resources.Resources.design_view_16;

        public override bool HasPasteDocument => true;
        /// <summary>
        /// Pasted documents are treated as scripts, which fits the script parsing and editing
        /// enabled below.
        /// </summary>
        public override string PasteDocumentButtonCaption => "Paste Script";
        public override Image PasteDocumentButtonImage => Resources.Resources.paste_document_32;
        public override bool CanEditScriptInDesign => true;
        public override bool CanGetTableIDsOnScript => true;
        /// <summary>
        /// Unlike the default for this setting, a view is not listed in its own output.
        /// </summary>
        public override bool HasItselfInOutputByDefault => false;
        /// <summary>
        /// Places view objects under the ViewContainer node type.
        /// </summary>
        public override NodeTypeEnum.NodeType? NodeType => Model.Enums.NodeTypeEnum.NodeType.ViewContainer;
        public override bool SupportsPDFExport => true;

        /// <summary>
        /// The short label "v" and the plural "views" name this type in export output and export
        /// menus.
        /// </summary>
        public override string ExportTypeLabel => "v";
        public override string ExportMenuType => "views";
        /// <summary>
        /// Manually added views get lineage built right after they are added.
        /// </summary>
        public override bool ShouldCreateLineageAfterManualAdding => true;
        public override Image ObjectTypeImage => Resources.Resources.view_16;
        public override bool CanParseScript => true;



    }
}
