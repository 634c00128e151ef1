using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Tables.Relations
{
    public class RelationWithUniqueConstraintsObject : IInitializable
    {
        public int TableRelationId { get; set; }
        public int? TableRelationColumnId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Who created the relation (UserTypeEnum code).
        /// </summary>
        public string Source { get; set; }
        public int? FkTableId { get; set; }
        public int? PkTableId { get; set; }
        public int? ColumnFkId { get; set; }
        public string ColumnFkName { get; set; }
        public string ColumnFkPath { get; set; }
        public string ColumnFkTitle { get; set; }
        public int? ColumnPkId { get; set; }
        public string ColumnPkName { get; set; }
        public string ColumnPkPath { get; set; }
        public string ColumnPkTitle { get; set; }
        public int? OrdinalPosition { get; set; }
        /// <summary>
        /// The key the primary key side column is in, when it is in one.
        /// </summary>
        public int? UniqueConstraintId { get; set; }
        /// <summary>
        /// Who created that key (UserTypeEnum code).
        /// </summary>
        public string UniqueConstraintSource { get; set; }
        public bool? UniqueConstraintPrimaryKey { get; set; }
        public bool? UniqueConstraintDisabled { get; set; }

        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
