/*
 * A unique constraint joined with one of its columns, with custom fields from the base class and
 * filled from a reader.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Tables.Constraints
{
    public class UniqueConstraintWithColumnObject : Brivitro.Model.Data.Common.CustomFields.CustomFieldsData, IInitializable, Brivitro.Model.Data.Common.Interfaces.IDescription
    {
        public int UniqueConstraintId { get; set; }
        public int TableId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// PrimaryKey is a plain bool, while Disabled is nullable.
        /// </summary>
        public bool PrimaryKey { get; set; }
        public bool? Disabled { get; set; }
        public string Source { get; set; }
        /// <summary>
        /// ColumnId is a plain int, so a missing id reads as 0.
        /// </summary>
        public int ColumnId { get; set; }
        public string ColumnName { get; set; }
        public string ColumnPath { get; set; }
        public string ColumnTitle { get; set; }
        /// <summary>
        /// Nullable, so a column row may lack a position.
        /// </summary>
        public int? OrdinalPosition { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
