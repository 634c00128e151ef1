// Stand-in for the CassandraCSharpDriver package: one row of a result, read by column name.
using System.Collections.Generic;
using System.Linq;

namespace Cassandra
{
    public class Row
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public object this[string name] => values.TryGetValue(name, out object value) ? value : null;

        public object this[int index] => values.Values.ElementAt(index);

        public CqlColumn GetColumn(string name)
        {
            return values.ContainsKey(name) ? new CqlColumn { Name = name } : null;
        }
    }
}
