// Stand-in for the Google.Cloud.BigQuery.V2 package: the rows of a completed query.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace Google.Cloud.BigQuery.V2
{
    public sealed class BigQueryResults
    {
        private readonly IReadOnlyList<BigQueryRow> rows;

        public BigQueryResults(IReadOnlyList<BigQueryRow> rows)
        {
            this.rows = rows;
        }

        /// <summary>Returns the rows of the query, in result order.</summary>
        public async IAsyncEnumerable<BigQueryRow> GetRowsAsync([EnumeratorCancellation] CancellationToken cancellationToken = default)
        {
            foreach (var row in rows)
            {
                cancellationToken.ThrowIfCancellationRequested();
                yield return row;
            }
            await Task.CompletedTask;
        }
    }
}
