// Stand-in for the Google.Apis.Bigquery.v2 package: the schema of a table.
using System.Collections.Generic;

namespace Google.Apis.Bigquery.v2.Data
{
    public class TableSchema
    {
        /// <summary>Describes the fields in a table.</summary>
        public virtual IList<TableFieldSchema> Fields { get; set; }
    }
}
