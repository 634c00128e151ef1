/*
 * Configures the Table object type as a TableLikeObjectTypeSupport. It enables profiling, pasting
 * a JSON document and importing a JSON file, and editing the script in design. It also sets PDF
 * export, a one-letter export label, the export menu key and the tree node type. The column
 * captions use "Columns" and "column" rather than "Fields" and "field". Only ObjectTypeImage is
 * given among the icons, so the add, design and state icons come from TableLikeObjectTypeSupport.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase;
using Brivitro.Model.Enums;
using Brivitro.Resources;
using Brivitro.Shared.ObjectTypesSupport;
using System.Drawing;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
    /// <summary>
    /// Besides inheriting TableLikeObjectTypeSupport, the class names IObjectTypeSupport and
    /// IObjectTypeSupportShared directly, so it can be handled through either interface.
    /// </summary>
    public class TableObjectTypeSupport : TableLikeObjectTypeSupport, IObjectTypeSupport, IObjectTypeSupportShared
    {
        public override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Table;
        /// <summary>
        /// Profiling is enabled only for Table among the types here.
        /// </summary>
        public override bool CanBeProfiled => true;

        public override bool HasPasteDocument => true;
        public override string PasteDocumentButtonCaption => "Paste JSON Document (NoSQL Collection)";
        public override Image PasteDocumentButtonImage => Resources.Resources.paste_document_32;
        public override bool HasImportFromFile => true;
        public override string ImportFromFileButtonCaption => "Import JSON File (NoSQL Collection)";
        public override Image ImportFromFileButtonImage => Resources.Resources.import_from_file_32;
        public override string DatabaseAddObjectCaption => "Table";
        public override bool CanEditScriptInDesign => true;
        public override NodeTypeEnum.NodeType? NodeType => NodeTypeEnum.NodeType.Table;
        public override bool SupportsPDFExport => true;
        public override string ExportTypeLabel => "t";
        public override string ExportMenuType => "tables";
        public override string ColumnsTabCaption => "Columns";
        public override string NewColumnDefaultName => "column";
        public override Image ObjectTypeImage => Resources.Resources.table_16;
    }
}
