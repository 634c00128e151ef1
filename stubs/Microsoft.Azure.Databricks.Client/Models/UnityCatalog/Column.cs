// Stand-in for the Microsoft.Azure.Databricks.Client 2.x package (only 1.x is served here): only the members the project uses.

namespace Microsoft.Azure.Databricks.Client.Models.UnityCatalog
{
    public class Column
    {
        public string Name { get; set; }

        public int Position { get; set; }

        public string TypeText { get; set; }

        public string Comment { get; set; }

        public bool Nullable { get; set; }
    }
}
