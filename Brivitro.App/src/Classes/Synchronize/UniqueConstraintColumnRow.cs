using Brivitro.Model.Data.Tables.Constraints;

namespace Brivitro.App.Classes.Synchronize
{
    /// <summary>
    /// One column of a primary key or unique constraint.
    /// </summary>
    public class UniqueConstraintColumnRow
    {
        public UniqueConstraintColumnRow()
        {
        }

        /// <summary>
        /// The column of a key read from the source during an import.
        /// </summary>
        public UniqueConstraintColumnRow(UniqueConstraintSynchronizationObject synchronizationObject)
        {
            ColumnName = synchronizationObject.ColumnName;
            ColumnPath = synchronizationObject.ColumnPath;
            OrdinalPosition = synchronizationObject.OrdinalPosition;
        }

        public int? ColumnId { get; set; }

        public string ColumnName { get; set; }

        public string ColumnPath { get; set; }

        public string ColumnTitle { get; set; }

        public int? OrdinalPosition { get; set; }

        /// <summary>
        /// Name shown for the column: its path for nested columns, else its name.
        /// </summary>
        public string DisplayName => string.IsNullOrEmpty(ColumnPath) ? ColumnName : ColumnPath;
    }
}
