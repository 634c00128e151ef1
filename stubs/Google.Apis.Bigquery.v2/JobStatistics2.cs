// Stand-in for the Google.Apis.Bigquery.v2 package: the statistics of a query job.
namespace Google.Apis.Bigquery.v2.Data
{
    public class JobStatistics2
    {
        /// <summary>The schema of the results; present only for successful dry run of non-legacy SQL queries.</summary>
        public virtual TableSchema Schema { get; set; }
    }
}
