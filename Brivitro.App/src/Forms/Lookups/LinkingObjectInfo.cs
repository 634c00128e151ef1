using Brivitro.App.Classes.Synchronize.Lookups;
using Brivitro.App.DataProfiling.Tools;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Forms.Lookups
{
    /// <summary>
    /// A column whose values are fetched into a lookup: the column, its table (or report) and the
    /// database it is read from.
    /// </summary>
    public class LinkingObjectInfo
    {
        public LinkingObjectInfo(int? databaseId, string databaseName, int tableId, string tableName, string tableTitle, string tableSchema,
            string objectType, string subtype, int columnId, string columnName)
        {
            DatabaseId = databaseId;
            DatabaseName = databaseName;
            ColumnId = columnId;
            ColumnName = columnName;
            var objectTypeEnum = SharedObjectTypeEnum.StringToType(objectType);
            TableSimpleData = new TableSimpleData(tableId, tableName, tableTitle, tableSchema, objectTypeEnum,
                SharedObjectSubtypeEnum.StringToType(objectTypeEnum, subtype));
        }

        public LinkingObjectInfo(LinkedColumnObjectExtended column)
            : this(column.ObjectDocumentationId, column.ObjectDocumentationTitle, column.ObjectId, column.ObjectName, column.ObjectTitle,
                  column.ObjectSchema, column.ObjectType, column.ObjectSubtype, column.ElementId ?? 0, column.LinkedElementName)
        {
            LinkedColumn = column;
        }

        public int? DatabaseId { get; }
        public string DatabaseName { get; }
        public int ColumnId { get; }
        public string ColumnName { get; }
        public TableSimpleData TableSimpleData { get; }

        /// <summary>
        /// The column row the info was made from, when it was made from one; its linking error is
        /// set when the column's values cannot be fetched.
        /// </summary>
        public LinkedColumnObjectExtended LinkedColumn { get; }
    }
}
