namespace Brivitro.Model.Data.SSAS
{
    /// <summary>
    /// A relation between two tables of an Analysis Services model (a tabular relationship, or a
    /// cube dimension pointing at its database dimension): the referencing side first.
    /// </summary>
    public class SsasRelation
    {
        public SsasRelation(string fkDatabaseName, string fkTableName, string fkTableSchema, string fkColumnName,
            string refDatabaseName, string refTableName, string refTableSchema, string refColumnName)
        {
            FkDatabaseName = fkDatabaseName;
            FkTableName = fkTableName;
            FkTableSchema = fkTableSchema;
            FkColumnName = fkColumnName;
            RefDatabaseName = refDatabaseName;
            RefTableName = refTableName;
            RefTableSchema = refTableSchema;
            RefColumnName = refColumnName;
        }

        public string FkDatabaseName { get; }
        public string FkTableName { get; }
        public string FkTableSchema { get; }
        public string FkColumnName { get; }
        public string RefDatabaseName { get; }
        public string RefTableName { get; }
        public string RefTableSchema { get; }
        public string RefColumnName { get; }
    }
}
