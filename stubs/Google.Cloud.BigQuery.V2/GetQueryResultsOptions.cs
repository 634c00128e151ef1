// Stand-in for the Google.Cloud.BigQuery.V2 package: options for fetching query results.
using System;

namespace Google.Cloud.BigQuery.V2
{
    public sealed class GetQueryResultsOptions
    {
        /// <summary>How long to wait for the query to complete, or null for the default.</summary>
        public TimeSpan? Timeout { get; set; }
    }
}
