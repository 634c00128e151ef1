// Stand-in for the Google.Cloud.BigQuery.V2 package: a job and its REST resource.
using Google.Apis.Bigquery.v2.Data;

namespace Google.Cloud.BigQuery.V2
{
    public sealed class BigQueryJob
    {
        public BigQueryJob(Job resource)
        {
            Resource = resource;
        }

        /// <summary>The underlying REST-ful resource for the job.</summary>
        public Job Resource { get; }
    }
}
