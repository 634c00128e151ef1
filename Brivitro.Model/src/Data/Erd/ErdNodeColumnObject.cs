using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Erd
{
    public class ErdNodeColumnObject : IInitializable
    {
        public int? NodeColumnId { get; set; }

        public int? NodeId { get; set; }

        public int? AreaId { get; set; }

        public int TableId { get; set; }

        public int ColumnId { get; set; }

        public string Name { get; set; }

        public string DataType { get; set; }

        public bool? Nullable { get; set; }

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

        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
