// Stand-in for the Google.Cloud.BigQuery.V2 package: the client keeps its project and credential; any
// call that would reach the BigQuery service throws GoogleApiException, as the service is not reachable.
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Google.Apis.Auth.OAuth2;

namespace Google.Cloud.BigQuery.V2
{
    public class BigQueryClient : System.IDisposable
    {
        private readonly GoogleCredential credential;

        protected BigQueryClient(string projectId, GoogleCredential credential)
        {
            ProjectId = projectId;
            this.credential = credential;
        }

        /// <summary>The ID of the project this client operates on.</summary>
        public virtual string ProjectId { get; }

        /// <summary>Creates a client for the given project; no request is made until the client is used.</summary>
        public static BigQueryClient Create(string projectId, GoogleCredential credential = null)
        {
            return new BigQueryClient(projectId, credential);
        }

        /// <summary>Creates a client for the given project; no request is made until the client is used.</summary>
        public static Task<BigQueryClient> CreateAsync(string projectId, GoogleCredential credential = null)
        {
            return Task.FromResult(Create(projectId, credential));
        }

        public virtual BigQueryResults ExecuteQuery(string sql, IEnumerable<BigQueryParameter> parameters, QueryOptions queryOptions = null, GetQueryResultsOptions resultsOptions = null)
        {
            throw NotReachable();
        }

        public virtual BigQueryTable GetTable(string projectId, string datasetId, string tableId)
        {
            throw NotReachable();
        }

        public virtual BigQueryJob CreateQueryJob(string sql, IEnumerable<BigQueryParameter> parameters, QueryOptions options = null)
        {
            throw NotReachable();
        }

        public virtual Task<BigQueryResults> ExecuteQueryAsync(string sql, IEnumerable<BigQueryParameter> parameters, QueryOptions queryOptions = null, GetQueryResultsOptions resultsOptions = null, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            return Task.FromException<BigQueryResults>(NotReachable());
        }

        private GoogleApiException NotReachable()
        {
            return new GoogleApiException("bigquery", $"The BigQuery service (project \"{ProjectId}\") is not reachable: this build carries a stand-in for the Google.Cloud.BigQuery.V2 client, which cannot connect to the service.");
        }
    
        /// <summary>Releases the client; the stand-in holds no connection.</summary>
        public virtual void Dispose()
        {
        }
    }
}
