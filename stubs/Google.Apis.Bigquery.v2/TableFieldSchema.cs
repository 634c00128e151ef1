// Stand-in for the Google.Apis.Bigquery.v2 package: one field of a table schema.
using System.Collections.Generic;

namespace Google.Apis.Bigquery.v2.Data
{
    public class TableFieldSchema
    {
        /// <summary>The field name.</summary>
        public virtual string Name { get; set; }

        /// <summary>The field mode: NULLABLE, REQUIRED or REPEATED.</summary>
        public virtual string Mode { get; set; }

        /// <summary>The field type, e.g. STRING, INT64, RECORD.</summary>
        public virtual string Type { get; set; }

        /// <summary>The nested fields of a RECORD field.</summary>
        public virtual IList<TableFieldSchema> Fields { get; set; }
    }
}
