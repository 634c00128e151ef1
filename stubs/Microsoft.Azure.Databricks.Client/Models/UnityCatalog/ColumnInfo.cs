// Stand-in for the Microsoft.Azure.Databricks.Client 2.x package (only 1.x is served here): only the members the project uses.

namespace Microsoft.Azure.Databricks.Client.Models.UnityCatalog
{
    public class ColumnInfo
    {
        public string Name { get; set; }

        public string CatalogName { get; set; }

        public string SchemaName { get; set; }

        public string TableName { get; set; }
    }
}
