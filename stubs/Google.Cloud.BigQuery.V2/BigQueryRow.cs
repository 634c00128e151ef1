// Stand-in for the Google.Cloud.BigQuery.V2 package: one result row, read by position or by field name.
using System;
using System.Collections.Generic;
using Google.Apis.Bigquery.v2.Data;

namespace Google.Cloud.BigQuery.V2
{
    public sealed class BigQueryRow
    {
        private readonly TableSchema schema;
        private readonly IReadOnlyList<object> values;

        public BigQueryRow(TableSchema schema, IReadOnlyList<object> values)
        {
            this.schema = schema;
            this.values = values;
        }

        public TableSchema Schema => schema;

        /// <summary>
        /// Values come back exactly as passed in, while the library converts each one by its field
        /// type.
        /// </summary>
        public object this[int index] => values[index];

        public object this[string name]
        {
            get
            {
                for (int i = 0; i < schema.Fields.Count; i++)
                {
                    if (schema.Fields[i].Name == name)
                        return values[i];
                }
                throw new KeyNotFoundException($"No field named \"{name}\" in the row.");
            }
        }
    }
}
