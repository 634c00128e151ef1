// Stand-in for the Microsoft.Azure.Databricks.Client 2.x package (only 1.x is served here): only the members the project uses.
using System.Collections.Generic;

namespace Microsoft.Azure.Databricks.Client.Models.UnityCatalog
{
    public class PrimaryKeyConstraint
    {
        public string Name { get; set; }

        public IEnumerable<string> ChildColumns { get; set; }
    }
}
