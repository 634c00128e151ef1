namespace Brivitro.Model.Data.DataLineage
{
    /// <summary>
    /// A table in a database server: the connection details plus the table's schema and name.
    /// </summary>
    public class WarehouseConnectionDetails : ConnectionDetails
    {
        public string TableSchema { get; set; }
        public string TableName { get; set; }

        public WarehouseConnectionDetails(string host, string databaseName, string tableSchema, string tableName, string port, string databaseType)
            : base(host, databaseName, port, databaseType)
        {
            TableSchema = tableSchema;
            TableName = tableName;
        }
    }
}
