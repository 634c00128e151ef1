namespace Parsers.Domain
{
    /// <summary>
    /// <br>A single column reference within a Join's Search Condition.</br>
    /// <br><see href="https://learn.microsoft.com/pl-pl/sql/t-sql/queries/search-condition-transact-sql?view=sql-server-ver16">Search Condition</see></br>
    /// </summary>
    public class JoinSource
    {
        private string _database;
        private string _schema;
        /// <summary>
        /// Server name.
        /// </summary>
        public string Database
        {
            get => _database;
            // Null is stored as an empty string, so Database never returns null once it has been
            // set.
            internal set => _database = value ?? string.Empty;
        }
        /// <summary>
        /// Schema. Note that it is not distinct correlated column, as it should be identical for both, and comes only from the Search Condition (not Column References).
        /// </summary>
        public string Schema
        {
            get => _schema;
            // Same as for Database: null becomes an empty string.
            internal set => _schema = value ?? string.Empty;
        }
        /// <summary>
        /// Table or View name. Can also be alias defined in the parent SELECT statement.
        /// </summary>
        public string Name { get; internal set; }
        /// <summary>
        /// Column name, without any syntax. Not distinct correlated for a specific join.
        /// </summary>
        public string Column { get; internal set; }
        public JoinSource(
            string columnName,
            string sourceName,
            string schema,
            string database
            )
        {
            Column = columnName;
            Name = sourceName;
            Schema = schema;
            Database = database;
        }
        /// <summary>
        /// Used with object initializers. Until they are assigned, Database and Schema stay null,
        /// because the null-to-empty rule runs only in the setters.
        /// </summary>
        public JoinSource()
        {
        }
    }
}
