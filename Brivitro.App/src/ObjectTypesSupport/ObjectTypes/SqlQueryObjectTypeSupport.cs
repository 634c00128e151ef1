/*
 * Configures the SqlQuery object type as a TableLikeObjectTypeSupport with far more switched on
 * than most siblings. It supplies diagram colours for light and dark mode, and it enables adding
 * new objects, bulk adding, manual design and pasting a query. It also allows editing, parsing and
 * table lookup on the script, and sets lineage creation after manual adding. Only the plain
 * ObjectTypeImage is given among the state icons, so the deleted, new, updated and user icons come
 * from TableLikeObjectTypeSupport.
 */
using System.Drawing;
using Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase;
using Brivitro.Model.Enums;
using Brivitro.Resources;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
    public class SqlQueryObjectTypeSupport : TableLikeObjectTypeSupport
    {
        public override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.SqlQuery;
        /// <summary>
        /// Three HTML hex strings give the diagram fill in light mode, the fill in dark mode and
        /// the border, and ColorTranslator.FromHtml parses them again on every read.
        /// </summary>
        public override Color DiagramObjectColor => ColorTranslator.FromHtml("#E9FAFA");
        public override Color DiagramObjectColorDarkMode => ColorTranslator.FromHtml("#007851");
        public override Color DiagramObjectBorderColor => ColorTranslator.FromHtml("#00C598");
        public override bool IsDesignTableBarButtonVisible => true;
        public override bool CanAddNewObject => true;
        public override Image AddNewObjectLargeImage => Resources.Resources.sql_query_add_32;
        public override Image AddNewObjectImage => Resources.Resources.sql_query_add_16;
        /// <summary>
        /// With the DevExpress Check style, the add-new bar button is a toggle that stays pressed
        /// until it is clicked again.
        /// </summary>
        public override DevExpress.XtraBars.BarButtonStyle? AddNewObjectButtonStyle => DevExpress.XtraBars.BarButtonStyle.Check;
        public override bool HasBulkAddObjects => true;
        public override Image BulkAddObjectsLargeImage => Resources.Resources.bulk_add_sql_queries_32;
        public override Image BulkAddObjectsImage => Resources.Resources.bulk_add_sql_queries_16;
        public override bool CanBeDesignedManually => true;
        public override Image DesignObjectLargeImage => Resources.Resources.design_sql_query_32;
        public override Image DesignObjectImage => Resources.Resources.design_sql_query_16;
        public override bool HasPasteDocument => true;
        public override string PasteDocumentButtonCaption => "Paste SQL Query";
        public override Image PasteDocumentButtonImage => Resources.Resources.paste_document_32;
        public override bool CanEditScriptInDesign => true;
        public override bool CanGetTableIDsOnScript => true;
        /// <summary>
        /// This flag is set to false, while the flags around it are set to true.
        /// </summary>
        public override bool HasItselfInOutputByDefault => false;
        public override NodeTypeEnum.NodeType? NodeType => NodeTypeEnum.NodeType.SQLQuery;
        /// <summary>
        /// ExportTypeLabel is one letter here, as with Structure and Table, while Report and Term
        /// use whole words.
        /// </summary>
        public override string ExportTypeLabel => "q";
        public override string ExportMenuType => "sql_queries";
        public override bool ShouldCreateLineageAfterManualAdding => true;
        public override Image ObjectTypeImage => Resources.Resources.sql_query_16;
        public override bool CanParseScript => true;
    }
}
