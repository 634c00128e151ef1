// Stand-in for the Tableau.HyperAPI package: the rows of a query result, read one at a time.
using System;
using System.Collections.Generic;

namespace Tableau.HyperAPI
{
    public class Result : IDisposable
    {
        private readonly IEnumerator<object[]> rows;

        public Result(IEnumerable<object[]> rows)
        {
            this.rows = (rows ?? Array.Empty<object[]>()).GetEnumerator();
        }

        public bool NextRow() => rows.MoveNext();

        public object[] GetValues() => rows.Current;

        public void Dispose()
        {
            rows.Dispose();
        }
    }
}
