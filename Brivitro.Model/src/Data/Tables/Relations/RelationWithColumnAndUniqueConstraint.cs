/*
 * Holds one row that brings together a table relation, one of its column pairs and a unique
 * constraint. The foreign key and primary key tables are each described by id, database name,
 * schema, name, title and object type. Initialize passes the instance and the reader to
 * DbDataReaderInitializer to fill it.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Tables.Relations
{
    public class RelationWithColumnAndUniqueConstraint : Brivitro.Model.Data.Common.CustomFields.CustomFieldsData, IInitializable
    {
        public int TableRelationId { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Who created the relation (UserTypeEnum code).
        /// </summary>
        public string Source { get; set; }
        public string Status { get; set; }
        public string UpdateRule { get; set; }
        public string DeleteRule { get; set; }
        public string PkType { get; set; }
        public string FkType { get; set; }
        public int FkTableId { get; set; }
        public string FkTableDatabaseName { get; set; }
        public string FkTableSchema { get; set; }
        public string FkTableName { get; set; }
        public string FkTableTitle { get; set; }
        public string FkTableObjectType { get; set; }
        public int PkTableId { get; set; }
        public string PkTableDatabaseName { get; set; }
        public string PkTableSchema { get; set; }
        public string PkTableName { get; set; }
        public string PkTableTitle { get; set; }
        public string PkTableObjectType { get; set; }
        /// <summary>
        /// Unlike the table ids above, the column pair and unique constraint members are nullable,
        /// including the two bools. A row can therefore leave them null instead of zero or false.
        /// </summary>
        public int? TableRelationColumnId { get; set; }
        public int? ColumnFkId { get; set; }
        public string ColumnFkName { get; set; }
        public string ColumnFkPath { get; set; }
        public string ColumnFkTitle { get; set; }
        public int? ColumnPkId { get; set; }
        public string ColumnPkName { get; set; }
        public string ColumnPkPath { get; set; }
        public string ColumnPkTitle { get; set; }
        public int? OrdinalPosition { get; set; }
        public int? UniqueConstraintId { get; set; }
        public string UniqueConstraintSource { get; set; }
        public bool? UniqueConstraintPrimaryKey { get; set; }
        public bool? UniqueConstraintDisabled { get; set; }

        /// <summary>
        /// Passes this instance and the reader, positioned on its current row, to
        /// DbDataReaderInitializer, which does the filling.
        /// </summary>
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
