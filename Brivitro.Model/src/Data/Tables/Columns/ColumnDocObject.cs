using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Tables.Columns
{
    public class ColumnDocObject : ColumnObject
    {
        public int? UniqueConstraintId { get; set; }
        /// <summary>
        /// Who created the key the column is in (UserTypeEnum code).
        /// </summary>
        public string UniqueConstraintSource { get; set; }
        public bool? UniqueConstraintPrimaryKey { get; set; }
        public bool? UniqueConstraintDisabled { get; set; }
        /// <summary>
        /// The primary key column this column refers to, when it is a foreign key column.
        /// </summary>
        public int? PkColumnId { get; set; }
        /// <summary>
        /// Who created the relation the column refers through (UserTypeEnum code).
        /// </summary>
        public string RelationSource { get; set; }

        public new void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
