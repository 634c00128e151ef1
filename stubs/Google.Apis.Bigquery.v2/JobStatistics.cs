// Stand-in for the Google.Apis.Bigquery.v2 package: the statistics of a job.
namespace Google.Apis.Bigquery.v2.Data
{
    public class JobStatistics
    {
        /// <summary>Statistics for a query job.</summary>
        public virtual JobStatistics2 Query { get; set; }
    }
}
