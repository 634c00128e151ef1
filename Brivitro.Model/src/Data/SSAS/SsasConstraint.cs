namespace Brivitro.Model.Data.SSAS
{
    /// <summary>
    /// A one-column key of a table of an Analysis Services model. Type is the constraint code
    /// ("P" for a primary key).
    /// </summary>
    public class SsasConstraint
    {
        public SsasConstraint(string name, string tableName, string tableSchema, string databaseName, string columnName, string type)
        {
            Name = name;
            TableName = tableName;
            TableSchema = tableSchema;
            DatabaseName = databaseName;
            ColumnName = columnName;
            Type = type;
        }

        public string Name { get; }
        public string TableName { get; }
        public string TableSchema { get; }
        public string DatabaseName { get; }
        public string ColumnName { get; }
        public string Type { get; }
    }
}
