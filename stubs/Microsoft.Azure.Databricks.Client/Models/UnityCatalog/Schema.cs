// Stand-in for the Microsoft.Azure.Databricks.Client 2.x package (only 1.x is served here): only the members the project uses.

namespace Microsoft.Azure.Databricks.Client.Models.UnityCatalog
{
    public class Schema
    {
        public string Name { get; set; }

        public string CatalogName { get; set; }

        public string FullName { get; set; }

        public string Comment { get; set; }
    }
}
