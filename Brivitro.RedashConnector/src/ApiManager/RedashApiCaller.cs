/*
 * Wraps the REST client in typed calls that build API URLs from the host, fetch JSON and
 * deserialize it into the Models types. The dashboard and query lists are gathered by paging: each
 * page is first probed with CheckUri, then fetched with GetResponse, and pages are appended until
 * a probe returns a non-success status. Most methods block on the client's tasks with .Result, so
 * failures arrive wrapped in AggregateException. GetQueriesIdAsync and GetStatus are the awaitable
 * paths and pass a cancellation token through. One RedashRestClient is owned per instance and
 * released by Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.RedashConnector.Models;
using Newtonsoft.Json;
namespace Brivitro.RedashConnector.ApiManager
{
    /// <summary>
    /// An api caller class.
    /// </summary>
    class RedashApiCaller : IDisposable
    {
        private const string DASHBOARDS = "dashboards";
        private const string DATASOURCE = "data_sources";
        private const string QUERIES = "queries";
        private const string RESULTS = "results";

        /// <summary>
        /// PAGE opens the query string with '?' and PAGENUM continues it with '&amp;', so PAGE must
        /// come first, e.g. {host}/api/dashboards?page_size=250&amp;page=1.
        /// </summary>
        private const string PAGE = "?page_size=250";
        private const string PAGENUM = "&page=";
        private readonly RedashRestClient client;

        /// <summary>
        /// Instance of a REST client.
        /// </summary>
        /// <param name="apiKey">[Optional] User API token.</param>
        /// <param name="Host">[Required] Host url.</param>
        internal RedashApiCaller(string apiKey, string Host)
        {
            // A null apiKey becomes an empty Authorization header in RedashRestClient, and
            // trailing slashes are trimmed from the host, so every path built below joins with a
            // single '/'.
            client = new RedashRestClient(apiKey, Host);
        }

        /// <summary>
        /// Requests {host}/api/jobs and returns the name of the HTTP status, such as "OK" or
        /// "Unauthorized"; the extra ToString leaves the string unchanged.
        /// </summary>
        public async Task<string> GetStatus(CancellationToken cancellationToken = default)
        {
            return (await client.GetStatus(cancellationToken)).ToString();
        }

        public Dashboards GetDashboardsSlugsAndIds()
        {
            var responses = new Dashboards();
            var pagenum = 1;
            var freshUrl = $"{client.host}/api/{DASHBOARDS}{PAGE}{PAGENUM}{pagenum}";

            // Each page is requested twice, once to probe and once to read, and the loop ends only
            // at the first page whose probe is not a success status; with 600 dashboards and a
            // server that fails past the last page, pages 1 to 3 are read and page 4 stops it.
            while (client.CheckUri(freshUrl).Result)
            {
                string response = client.GetResponse(freshUrl).Result;
                Dashboards result = JsonConvert.DeserializeObject<Dashboards>(response);
                responses.Results.AddRange(result.Results.ToList());
                pagenum++;
                freshUrl = $"{client.host}/api/{DASHBOARDS}{PAGE}{PAGENUM}{pagenum}";
            }
            return responses;
        }

        /// <summary>
        /// Get a specific unique instance from the REDASH database
        /// </summary>
        public Dashboard GetDashboard(string slug, string id)
        {
            // The slug lookup is tried first; any exception from the request, the parse or the url
            // assignment drops into the id lookup, and the web URL then takes the id-slug form.
            try
            {
                var freshUrl = $"{client.host}/api/{DASHBOARDS}/{slug}";
                string response = client.GetResponse(freshUrl).Result;
                Dashboard result = JsonConvert.DeserializeObject<Dashboard>(response);
                result.url = client.host + "/dashboard/" + slug;
                return result;
            }
            catch
            {
                // If this second request also fails, its exception leaves the method unhandled.
                var freshUrl = $"{client.host}/api/{DASHBOARDS}/{id}";
                string response = client.GetResponse(freshUrl).Result;
                Dashboard result = JsonConvert.DeserializeObject<Dashboard>(response);
                result.url = $"{client.host}/dashboards/{id}-{slug}";
                return result;
            }
        }

        /// <summary>
        /// Gets a list of all the linked sources
        /// </summary>
        public List<LinkedSources> GetLinkedSourcesId()
        {
            // A single unpaged request; the whole list is expected in one response.
            var freshUrl = client.host + "/api/data_sources";
            string response = client.GetResponse(freshUrl).Result;
            return JsonConvert.DeserializeObject<List<LinkedSources>>(response);
        }
        
        /// <summary>
        /// Gets a specific linked source by id
        /// </summary>
        public LinkedSource GetLinkedSource(int id)
        {
            var freshUrl = $"{client.host}/api/{DATASOURCE}/{id}";
            string response = this.client.GetResponse(freshUrl).Result;
            return JsonConvert.DeserializeObject<LinkedSource>(response);
        }
        
        /// <summary>
        /// Gets all queries from the database
        /// </summary>
        public Queries GetQueriesId()
        {
            // Same probe-then-fetch paging as the dashboard list, blocking on each call.
            var responses = new Queries();
            var pagenum = 1;
            var freshUrl = $"{client.host}/api/{QUERIES}" + PAGE + PAGENUM + $"{pagenum}";

            while (client.CheckUri(freshUrl).Result)
            {
                string response = client.GetResponse(freshUrl).Result;
                Queries result = JsonConvert.DeserializeObject<Queries>(response);
                responses.Results.AddRange(result.Results);
                pagenum++;
                freshUrl = $"{client.host}/api/{QUERIES}" + PAGE + PAGENUM + $"{pagenum}";
            }
            return responses;
        }

        public async Task<Queries> GetQueriesIdAsync(CancellationToken cancellationToken = default)
        {
            var response = new Queries();
            var pageNumber = 1;
            string url = $"{client.host}/api/{QUERIES}{PAGE}{PAGENUM}{pageNumber}";

            // The token is passed to both the probe and the fetch, so cancelling stops the paging
            // between or during requests.
            while (await client.CheckUri(url, cancellationToken))
            {
                string res = await client.GetResponse(url, cancellationToken);
                Queries data = JsonConvert.DeserializeObject<Queries>(res);
                response.Results.AddRange(data.Results);
                pageNumber++;
                url = $"{client.host}/api/{QUERIES}{PAGE}{PAGENUM}{pageNumber}";
            }

            return response;
        }

        /// <summary>
        /// Gets a specific query from the database with the id.
        /// </summary>
        public Query GetQuery(int id)
        {
            var freshUrl = $"{client.host}/api/{QUERIES}/{id}";
            string response = client.GetResponse(freshUrl).Result;
            Query result = JsonConvert.DeserializeObject<Query>(response);
            // The stored url is the web page path without the /api segment.
            result.url = $"{client.host}/{QUERIES}/{id}";
            return result;
        }

        public QueryResult GetQueryResult(int id)
        {
            var freshUrl = $"{client.host}/api/{QUERIES}/{id}/{RESULTS}";
            string response = client.GetResponse(freshUrl).Result;
            QueryResult result = JsonConvert.DeserializeObject<QueryResult>(response);
            // The query id is stamped into the result so VisualizationObject can match results to
            // a visualization by QueryId.
            result.Result.Id = id;//Adding Query ID
            return result;
        }

        public void Dispose()
        {
            // Disposes the shared HttpClient; no call on this instance works afterwards.
            client.Dispose();
        }
    }
}
