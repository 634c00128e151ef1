// Stand-in for the Google.Apis.Bigquery.v2 package: a BigQuery job resource.
namespace Google.Apis.Bigquery.v2.Data
{
    public class Job
    {
        /// <summary>Information about the job, including starting time and ending time of the job.</summary>
        public virtual JobStatistics Statistics { get; set; }
    }
}
