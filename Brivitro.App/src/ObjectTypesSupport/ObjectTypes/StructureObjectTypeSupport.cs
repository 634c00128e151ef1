/*
 * Configures the Structure object type as a TableLikeObjectTypeSupport. It supplies diagram
 * colours and a schema tab, and it enables adding, bulk adding, manual design, pasting a document
 * and importing from a file, each with its own caption and icons. It also sets PDF export, a
 * one-letter export label, the tree node type and column captions. Only the plain ObjectTypeImage
 * is given among the state icons, so the other state icons come from TableLikeObjectTypeSupport.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase;
using System.Drawing;
using Brivitro.Model.Enums;
using Brivitro.Resources;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
    public class StructureObjectTypeSupport : TableLikeObjectTypeSupport
    {
        public override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Structure;
        /// <summary>
        /// The hex strings for the light-mode fill, the dark-mode fill and the border are parsed by
        /// ColorTranslator.FromHtml each time a property is read, so a new Color value is built on
        /// every access.
        /// </summary>
        public override Color DiagramObjectColor => ColorTranslator.FromHtml("#fafce7");
        public override Color DiagramObjectColorDarkMode => ColorTranslator.FromHtml("#8C7B17");
        public override Color DiagramObjectBorderColor => ColorTranslator.FromHtml("#bace1f");
        public override bool HasSchemaTab => true;


        public override bool IsDesignTableBarButtonVisible => true;

        public override bool CanAddNewObject => true;
        /// <summary>
        /// Two captions name structures and files together: this one for the add button and
        /// DatabaseAddObjectCaption further down for the database add entry.
        /// </summary>
        public override string AddNewObjectCaption => "Add Structure/File";
        public override Image AddNewObjectLargeImage => Resources.Resources.structure_add_32;
        public override Image AddNewObjectImage => Resources.Resources.structure_add_16;
        /// <summary>
        /// With the DevExpress Check style, the add-new button acts as a toggle, as it does for
        /// SqlQuery.
        /// </summary>
        public override DevExpress.XtraBars.BarButtonStyle? AddNewObjectButtonStyle => DevExpress.XtraBars.BarButtonStyle.Check;
        public override bool HasBulkAddObjects => true;
        public override Image BulkAddObjectsLargeImage => Resources.Resources.bulk_add_structures_32;
        public override Image BulkAddObjectsImage => Resources.Resources.bulk_add_structures_16;

        public override bool CanBeDesignedManually => true;
        public override Image DesignObjectLargeImage => Resources.Resources.design_structure_32;
        public override Image DesignObjectImage => Resources.Resources.design_structure_16;
        public override bool HasPasteDocument => true;
        /// <summary>
        /// This caption is a generic "Paste document", where Table's paste and import captions name
        /// JSON and NoSQL collections.
        /// </summary>
        public override string PasteDocumentButtonCaption => "Paste document";
        public override Image PasteDocumentButtonImage => Resources.Resources.paste_document_32;
        public override bool HasImportFromFile => true;
        public override string ImportFromFileButtonCaption => "Import from File";
        public override Image ImportFromFileButtonImage => Resources.Resources.import_from_file_32;
        public override string DatabaseAddObjectCaption => "Structure/File";
        public override NodeTypeEnum.NodeType? NodeType => NodeTypeEnum.NodeType.Structure;
        public override bool SupportsPDFExport => true;
        public override string ExportTypeLabel => "s";
        public override string ExportMenuType => "structures";
        /// <summary>
        /// Structure columns are called fields, so the tab caption and the default new-column name
        /// both use that word.
        /// </summary>
        public override string ColumnsTabCaption => "Fields";
        public override string NewColumnDefaultName => "field";
        public override Image ObjectTypeImage => Resources.Resources.structure_16;
    }
}
