// Stand-in for the CassandraCSharpDriver package: the rows a statement returned.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Cassandra
{
    public class RowSet : IEnumerable<Row>, IDisposable
    {
        private readonly List<Row> rows = new List<Row>();

        public IEnumerator<Row> GetEnumerator() => rows.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Dispose()
        {
        }
    }
}
