/*
 * Holds one key column read from a reader row as read-only values, which
 * UniqueConstraintSynchronizationObjectForSnowflake then copies into a sync object.
 */
using System.Data.Common;

namespace Brivitro.Model.Data.Snowlfake
{
    /// <summary>
    /// One column of a primary or unique key as SHOW PRIMARY KEYS and SHOW UNIQUE KEYS list it.
    /// </summary>
    public class SnowflakeConstraint
    {
        /// <summary>
        /// Whether the key is primary comes from the caller, not from the row, so the same column
        /// reads serve both key listings.
        /// </summary>
        public SnowflakeConstraint(DbDataReader reader, bool isPrimaryKey)
        {
            IsPrimaryKey = isPrimaryKey;
            DatabaseName = SnowflakeParameter.Text(reader, "database_name");
            SchemaName = SnowflakeParameter.Text(reader, "schema_name");
            TableName = SnowflakeParameter.Text(reader, "table_name");
            ColumnName = SnowflakeParameter.Text(reader, "column_name");
            ConstraintName = SnowflakeParameter.Text(reader, "constraint_name");
            Comment = SnowflakeParameter.Text(reader, "comment");
            // For example, "1" gives 1, and text that is not a whole number gives null.
            KeySequence = int.TryParse(SnowflakeParameter.Text(reader, "key_sequence"), out var sequence) ? sequence : (int?)null;
        }

        /// <summary>
        /// Get-only, so the values are fixed once the constructor ends.
        /// </summary>
        public bool IsPrimaryKey { get; }
        public string DatabaseName { get; }
        public string SchemaName { get; }
        public string TableName { get; }
        public string ColumnName { get; }
        public string ConstraintName { get; }
        public string Comment { get; }
        public int? KeySequence { get; }
    }
}
