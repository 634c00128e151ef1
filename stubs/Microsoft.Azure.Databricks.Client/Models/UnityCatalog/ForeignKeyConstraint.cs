// Stand-in for the Microsoft.Azure.Databricks.Client 2.x package (only 1.x is served here): only the members the project uses.
using System.Collections.Generic;

namespace Microsoft.Azure.Databricks.Client.Models.UnityCatalog
{
    /// <summary>
    /// A foreign key: its columns and the columns of the parent table (a catalog.schema.table
    /// name) they refer to, pair by pair.
    /// </summary>
    public class ForeignKeyConstraint
    {
        public string Name { get; set; }

        public IEnumerable<string> ChildColumns { get; set; }

        public string ParentTable { get; set; }

        public IEnumerable<string> ParentColumns { get; set; }
    }
}
