/*
 * Wraps RedashApiCaller to gather Redash dashboards, data sources, query results, and queries with
 * their visualizations. A client must exist, via SetApiClient, and the query list must be loaded
 * into queriesId, via a constructor or InitializeQueriesIdAsync, before GetQueryColumnsList or
 * GetQueriesAndVisualizations run. That cached list is shared by both methods and is not refreshed
 * by them. Results from GetQueryColumnsList are meant to be passed into
 * GetQueriesAndVisualizations, which hands them to each VisualizationObject. Draft dashboards and
 * queries are skipped.
 */
using Brivitro.Log.Error;
using Brivitro.RedashConnector.ApiManager;
using Brivitro.RedashConnector.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;

namespace Brivitro.RedashConnector
{
    public class RedashClient : IDisposable
    {
        /// <summary>
        /// Null until SetApiClient runs; every fetch and Dispose go through it.
        /// </summary>
        private RedashApiCaller client;
        /// <summary>
        /// Query list cached once and reused by both query methods, so queries created afterwards
        /// are not seen until it is reloaded.
        /// </summary>
        private Queries queriesId;

        /// <summary>
        /// Leaves client and queriesId null; call SetApiClient and then InitializeQueriesIdAsync
        /// before other methods, as CreateClientAsync does.
        /// </summary>
        public RedashClient()
        {
        }

        /// <summary>
        /// Fetches the query list with a blocking call during construction.
        /// </summary>
        public RedashClient(string apiKey, string host)
        {
            SetApiClient(apiKey, host);
            InitializeQueriesId();
        }

        public static async Task<RedashClient> CreateClientAsync(string apiKey, string host, CancellationToken cancellationToken = default)
        {
            var client = new RedashClient();
            client.SetApiClient(apiKey, host);
            await client.InitializeQueriesIdAsync(cancellationToken);
            return client;
        }

        private void InitializeQueriesId()
        {
            queriesId = client.GetQueriesId();
        }

        public async Task InitializeQueriesIdAsync(CancellationToken cancellationToken = default)
        {
            queriesId = await client.GetQueriesIdAsync(cancellationToken);
        }

        /// <summary>
        /// Replaces the API client only; queriesId keeps whatever list was loaded before until
        /// InitializeQueriesIdAsync runs again.
        /// </summary>
        public void SetApiClient(string apiKey, string host)
        {
            client = new RedashApiCaller(apiKey, host);
        }

        public async Task<string> GetStatusAsync(CancellationToken cancellationToken = default)
        {
            return await client.GetStatus(cancellationToken);
        }

        /// <summary>
        /// Makes one request per non-draft dashboard, by slug and id. An exception from any fetch
        /// propagates and no list is returned.
        /// </summary>
        public List<Dashboard> GetDashboardList()
        {
            var dashboards = new List<Dashboard>();

            foreach (var item in client.GetDashboardsSlugsAndIds().Results)
            {
                if (!item.IsDraft)
                {
                    Dashboard pomDashboard = client.GetDashboard(item.Slug, item.Id);
                    dashboards.Add(pomDashboard);
                }
            }

            return dashboards;
        }

        public List<LinkedSource> GetLinkedSourceList()
        {
            var sources = new List<LinkedSource>();

            // Makes one request per data-source id; unlike dashboards and queries, no entries are
            // filtered out.
            foreach (var item in client.GetLinkedSourcesId())
            {
                LinkedSource pomSource = client.GetLinkedSource(item.Id);
                sources.Add(pomSource);
            }

            return sources;
        }

        public List<QueryResult> GetQueryColumnsList()
        {
            var queryResults = new List<QueryResult>();

            foreach (var item in queriesId.Results)
            {
                if (!item.IsDraft)
                {
                    // With no stored result, a placeholder holding only the query id is added, so
                    // the query still appears, with null Data.
                    if (!item.LatestQueryDataId.HasValue)
                    {
                        QueryResult id = new QueryResult();
                        id.Result.Id = item.Id;
                        queryResults.Add(id);
                    }
                    else
                    {
                        // A failed download is logged and skipped, so that query is missing from
                        // the returned list.
                        try
                        {
                            QueryResult pom = client.GetQueryResult(item.Id);
                            queryResults.Add(pom);
                        }
                        catch (Exception e)
                        {
                            ErrorLog.WriteExecutionLog($"Couldn't download query with id: {item.Id}{Environment.NewLine}" +
                                $"Exception: {e.Message}");
                        }
                    }
                }
            }

            return queryResults;
        }

        public (List<VisualizationObject>, List<Query>) GetQueriesAndVisualizations(List<QueryResult> QueryResults)
        {
            var queries = new List<Query>();
            var visObject = new List<VisualizationObject>();

            foreach (var item in queriesId.Results)
            {
                if (!item.IsDraft)
                {
                    // Makes one request per non-draft query; each of its visualizations is wrapped
                    // with the full result list.
                    Query pomQ = client.GetQuery(item.Id);
                    queries.Add(pomQ);

                    foreach (var vis in pomQ.Visualization)
                    {
                        var vo = new VisualizationObject(item.Id, item.Name, vis, QueryResults);
                        // Points at the visualization within the query page, e.g. ".../queries/42"
                        // and id 7 give ".../queries/42#7".
                        vo.url = $"{pomQ.url}#{vo.Id}";
                        visObject.Add(vo);
                    }
                }
            }

            return (visObject, queries);
        }

        /// <summary>
        /// Requires SetApiClient to have run, because client is dereferenced directly.
        /// </summary>
        public void Dispose()
        {
            ((IDisposable)client).Dispose();
        }
    }
}
