// Stand-in for the Microsoft.Azure.Databricks.Client 2.x package (only 1.x is served here): only the members the project uses.
using System.Collections.Generic;

namespace Microsoft.Azure.Databricks.Client.Models.UnityCatalog
{
    public class ColumnsLineage
    {
        public IEnumerable<ColumnInfo> UpstreamColumns { get; set; }

        public IEnumerable<ColumnInfo> DownstreamColumns { get; set; }
    }
}
