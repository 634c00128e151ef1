// Stand-in for the Microsoft.Azure.Databricks.Client 2.x package (only 1.x is served here): only the members the project uses.

namespace Microsoft.Azure.Databricks.Client.Models.UnityCatalog
{
    public class TableSummary
    {
        public string FullName { get; set; }

        public TableType? TableType { get; set; }
    }
}
