/*
 * Describes a unique constraint on one dbt column; it is never a primary key and always has type
 * "U".
 */
namespace Brivitro.DBTConnector.Models;

public class UniqueColumnDbt
{
    public string DatabaseName { get; set; }
    public bool IsPK => false;
    public string Type { get; } = "U";

    public string TableName { get; private set; }
    public string TableSchema { get; private set; }
    public string ColumnName { get; private set; }

    /// <summary>
    /// For example, schema sales, table orders and column id give "sales.orders.id unique".
    /// </summary>
    public string Name => $"{TableSchema}.{TableName}.{ColumnName} unique";

    public UniqueColumnDbt(string tableName, string tableSchema, string columnName, string databaseName)
    {
        TableName = tableName;
        TableSchema = tableSchema;
        ColumnName = columnName;
        DatabaseName = databaseName;
    }
}
