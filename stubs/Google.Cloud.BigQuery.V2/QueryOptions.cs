// Stand-in for the Google.Cloud.BigQuery.V2 package: options for creating a query job.
namespace Google.Cloud.BigQuery.V2
{
    public sealed class QueryOptions
    {
        /// <summary>When true, the query is validated and its schema returned without running it.</summary>
        public bool? DryRun { get; set; }
    }
}
