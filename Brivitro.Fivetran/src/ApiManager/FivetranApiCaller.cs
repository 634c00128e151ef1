/*
 * Wraps an HttpClient to read Fivetran REST resources as typed lists. Public getters fill an
 * endpoint template with escaped ids, resolve it against the client's base address and pass the
 * URI to GetAllResultsFullUri, which sends the GET and routes the status code through
 * HandleResponse. Paginated responses are followed cursor by cursor through recursion and
 * concatenated, while single-object responses come back as a one-element list. A 429 stores a
 * shared retry time under a lock and resends the same request, and each later request through
 * GetAllResultsFullUri on the instance first waits out that time.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using Brivitro.Fivetran.Models;
using Newtonsoft.Json;

namespace Brivitro.Fivetran.ApiManager;
public class FivetranApiCaller : IDisposable
{
    #region Constants

    /// <summary>
    /// Seconds, turned into the HttpClient timeout through TimeSpan.FromSeconds.
    /// </summary>
    private const int DEFAULT_TIMEOUT = 120;
    /// <summary>
    /// Inclusive bounds enforced by the PaginationLimit setter.
    /// </summary>
    private const int LOWER_PAGINATION_LIMIT = 1;
    private const int UPPER_PAGINATION_LIMIT = 1000;

    /// <summary>
    /// Query key that carries the NextCursor of the previous page; UpdateUriParameter replaces any
    /// earlier value under this key.
    /// </summary>
    private const string CURSOR_PARAMETER = "cursor";
    private const string LIMIT_PARAMETER = "limit";

    // Endpoints
    private const string ENDPOINT_ACCOUNT_INFO = "https://api.fivetran.com/v1/account/info";
    /// <summary>
    /// Relative paths resolved against the client's base address; the {n} placeholders are filled
    /// by string.Format after each argument is escaped.
    /// </summary>
    private const string ENDPOINT_GROUPS_SUFFIX = "v1/groups";
    private const string ENDPOINT_DESTINATION_DETAILS_SUFFIX = "v1/destinations/{0}"; // {0} - destination id
    private const string ENDPOINT_CONNECTORS_SUFFIX = "v1/groups/{0}/connectors"; // {0} - group id
    private const string ENDPOINT_CONNECTOR_SCHEMAS_SUFFIX = "v1/connectors/{0}/schemas"; // {0} - connector id
    private const string ENDPOINT_TABLE_COLUMNS_SUFFIX = "v1/connectors/{0}/schemas/{1}/tables/{2}/columns"; // {0} - connector id, {1} - schema name, {2} - table name

    #endregion

    /// <summary>
    /// Owned by this instance and disposed in Dispose, including when it was injected.
    /// </summary>
    private readonly HttpClient httpClient;
    public int PaginationLimit
    {
        get => paginationLimit; set
        {
            // Both ends are accepted: 1 and 1000 pass, while 0 or 1001 throw and leave the current
            // limit unchanged.
            if (value is < LOWER_PAGINATION_LIMIT or > UPPER_PAGINATION_LIMIT)
            {
                throw new ArgumentOutOfRangeException(
                    $"Pagination limit must be between {LOWER_PAGINATION_LIMIT} and {UPPER_PAGINATION_LIMIT}");
            }

            paginationLimit = value;
        }
    }

    /// <summary>
    /// Starts at the largest allowed page size, so the fewest page requests are made unless a
    /// caller lowers it.
    /// </summary>
    private int paginationLimit = UPPER_PAGINATION_LIMIT;
    /// <summary>
    /// Guards retryAfterTime, which every concurrent call on this instance reads and writes.
    /// </summary>
    private readonly object lockObject = new object();
    /// <summary>
    /// Starting at the construction time means the first request finds no wait pending.
    /// </summary>
    private DateTime retryAfterTime = DateTime.UtcNow;

    public FivetranApiCaller(string apiKey, string apiSecret, int timeout = DEFAULT_TIMEOUT)
    {
        // FivetranHttpClient sets the Basic authorization header, the JSON Accept header and the
        // base address that relative endpoint paths rely on.
        httpClient = new FivetranHttpClient(apiKey, apiSecret) { Timeout = TimeSpan.FromSeconds(timeout) };
    }

    // for testing purpose. inject HttpClient instance
    public FivetranApiCaller(HttpClient httpClient)
    {
        // No headers or base address are added here, so the injected client must carry whatever
        // the requests need.
        this.httpClient = httpClient;
    }

    private async Task<List<T>> GetAllResults<T>(string uriPath, IEnumerable<string> parameters, bool paginable = true) where T : IFivetranItem
    {
        ArgumentException.ThrowIfNullOrWhiteSpace("Parameter cannot be null or whitespace.", nameof(uriPath));

        // Escaping happens before formatting, so a schema named "a b/c" enters the path as
        // "a%20b%2Fc" and cannot add path segments.
        uriPath = string.Format(uriPath, parameters.Select(Uri.EscapeDataString).ToArray());
        return await GetAllResults<T>(uriPath, paginable).ConfigureAwait(false);
    }

    private async Task<List<T>> GetAllResults<T>(string uriPath, bool paginable = true) where T : IFivetranItem
    {
        ArgumentException.ThrowIfNullOrWhiteSpace("Parameter cannot be null or whitespace.", nameof(uriPath));

        UriBuilder uriBuilder;
        if (httpClient.BaseAddress != null)
        {
            uriBuilder = new UriBuilder(httpClient.BaseAddress) { Path = uriPath };
        }
        else
        {
            // Without a base address the string itself is parsed as the whole URI.
            uriBuilder = new UriBuilder(uriPath);
        }

        return await GetAllResultsFullUri<T>(uriBuilder.Uri, paginable).ConfigureAwait(false);
    }

    private async Task<List<T>> GetAllResultsFullUri<T>(Uri uri, bool paginable = true) where T : IFivetranItem
    {
        ArgumentNullException.ThrowIfNull(uri, nameof(uri));

        var waitTime = TimeSpan.Zero;
        // Only the remaining wait is read under the lock; the delay happens outside it so other
        // calls are not blocked while waiting.
        lock (lockObject)
        {
            if (retryAfterTime > DateTime.UtcNow)
            {
                // For example, a 429 with Retry-After of 30 seconds followed by a request 10
                // seconds later gives a wait of about 20 seconds.
                waitTime = retryAfterTime - DateTime.UtcNow;
            }
        }

        if (waitTime > TimeSpan.Zero)
        {
            await Task.Delay(waitTime).ConfigureAwait(false);
        }

        HttpResponseMessage? response;
        try
        {
            // The limit parameter is set on every paginable request, including cursor pages and
            // retries, so a changed PaginationLimit applies from the next request onward.
            response = await httpClient.GetAsync(paginable ? UpdatePaginationLimit(uri) : uri).ConfigureAwait(false);
        }
        catch (TaskCanceledException tce)
        {
            // HttpClient reports its own timeout as a TaskCanceledException, which is surfaced
            // here as a TimeoutException.
            throw new TimeoutException($"(TaskCanceledException) Request timeout: {httpClient.Timeout}", tce);
        }
        catch (HttpRequestException hre)
        {
            throw new FivetranException("(HttpRequestException) " + hre.Message, hre);
        }

        if (response == null)
        {
            throw new FivetranException($"Response is null. URL: {uri}");
        }

        return await HandleResponse<T>(response, paginable).ConfigureAwait(false);
    }

    private async Task<List<T>> HandleResponse<T>(HttpResponseMessage response, bool paginable = true) where T : IFivetranItem
    {
        // Only 200 and 429 produce results; 429 resends the request after a wait, and every other
        // status throws a typed exception carrying the endpoint and body where available.
        return response.StatusCode switch
        {
            HttpStatusCode.OK => await HandleSuccessResponse<T>(response, paginable).ConfigureAwait(false),
            HttpStatusCode.TooManyRequests => await HandleTooManyRequests<T>(response, paginable).ConfigureAwait(false),
            HttpStatusCode.Unauthorized => throw new UnauthorizedException(""),
            HttpStatusCode.NotFound => throw new NotFoundException($"Endpoint: {response?.RequestMessage?.RequestUri}\n" +
                                                                   $"Content: {response?.Content?.ReadAsStringAsync().ConfigureAwait(false).GetAwaiter().GetResult()}"),
            HttpStatusCode.RequestTimeout => throw new TimeoutException($"Request timeout: {httpClient.Timeout}"),
            HttpStatusCode.BadRequest => throw new BadRequestException(
                $"{response.StatusCode} - {response.ReasonPhrase}\n" +
                $"Endpoint: {response?.RequestMessage?.RequestUri}\n" +
                $"Content: {response?.Content?.ReadAsStringAsync().ConfigureAwait(false).GetAwaiter().GetResult()}"),
            _ => throw new FivetranException(
                $"{response.StatusCode} - {response.ReasonPhrase}\n" +
                $"Endpoint: {response?.RequestMessage?.RequestUri}\n" +
                $"Content: {response?.Content?.ReadAsStringAsync().ConfigureAwait(false).GetAwaiter().GetResult()}")
        };
    }

    /// <summary>
    /// Chooses the response shape: a page with a cursor, or a single data object.
    /// </summary>
    private async Task<List<T>> HandleSuccessResponse<T>(HttpResponseMessage response, bool paginable) where T : IFivetranItem
    {
        return await (paginable
            ? HandleSuccessResponsePaginable<T>(response)
            : HandleSuccessResponseNonPaginable<T>(response)).ConfigureAwait(false);
    }

    private async Task<List<T>> HandleSuccessResponsePaginable<T>(HttpResponseMessage response) where T : IFivetranItem
    {
        var responseObject = await DeserializeResponse<BasePaginableModel<T>>(response).ConfigureAwait(false)
                             ?? throw new DeserializationException("Response is null.");

        if (responseObject.Data == null)
        {
            throw new DeserializationException("Response.Data is null.");
        }

        // A null or empty cursor marks the last page, so the recursion stops here.
        if (string.IsNullOrEmpty(responseObject.Data.NextCursor))
        {
            return responseObject.Data.Items;
        }

        // The current page's request URI keeps its limit and other parameters, with only the
        // cursor replaced, and the call depth grows by one per page; items come back in page
        // order, so three pages of 1000, 1000 and 200 give 2200 items.
        var nextPage = await GetAllResultsFullUri<T>(UpdatePaginationCursor(response.RequestMessage?.RequestUri, responseObject.Data.NextCursor)).ConfigureAwait(false);
        return responseObject.Data.Items.Concat(nextPage).ToList();
    }

    private static async Task<List<T>> HandleSuccessResponseNonPaginable<T>(HttpResponseMessage response) where T : IFivetranItem
    {
        var responseObject = await DeserializeResponse<BaseNonPaginableModel<T>>(response).ConfigureAwait(false) ??
                             throw new DeserializationException("Response object is null.");
        // Wrapping the single object lets one code path serve both shapes; the single-item getters
        // take element 0.
        return new List<T>(1) { responseObject.Data };
    }

    private static async Task<T> DeserializeResponse<T>(HttpResponseMessage response)
    {
        var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
        // An empty body is rejected before parsing, so a 200 with no content throws rather than
        // returning an empty list.
        if (string.IsNullOrEmpty(content))
        {
            throw new DeserializationException($"Response content is empty.\nURL: {response.RequestMessage?.RequestUri}");
        }

        T? responseObject;
        try
        {
            // Any parser error is rethrown as a DeserializationException with the URL attached.
            responseObject = JsonConvert.DeserializeObject<T>(content);
        }
        catch (Exception ex)
        {
            throw new DeserializationException(
                $"Error deserializing response: {ex.Message}." +
                $"\nURL: {response.RequestMessage?.RequestUri}" +
                $"\nStackTrace: {ex.StackTrace}");
        }

        if (responseObject == null)
        {
            throw new DeserializationException(
                $"Response object is null." +
                $"\nURL: {response.RequestMessage?.RequestUri}");
        }

        return responseObject;
    }

    private async Task<List<T>> HandleTooManyRequests<T>(HttpResponseMessage? response, bool paginable = true) where T : IFivetranItem
    {
        // Only the delta form of Retry-After is used; a header given as a date leaves Delta null
        // and throws.
        var retryTimestamp = response?.Headers?.RetryAfter?.Delta;
        if (retryTimestamp == null)
        {
            throw new TooManyRequestsException("Retry-After header is missing.");
        }

        SetRetryAfterTime(retryTimestamp.Value);
        // Going back through GetAllResultsFullUri makes the resend wait out the stored time;
        // repeated 429s repeat this cycle.
        return await GetAllResultsFullUri<T>(response?.RequestMessage?.RequestUri, paginable).ConfigureAwait(false);
    }

    protected virtual void SetRetryAfterTime(TimeSpan retryAfter)
    {
        lock (lockObject)
        {
            // The latest 429 overwrites the stored time even if it is earlier than the one already
            // set.
            retryAfterTime = DateTime.UtcNow + retryAfter;
        }
    }

    private static Uri UpdatePaginationCursor(Uri? uri, string cursor)
    {
        return UpdateUriParameter(uri, CURSOR_PARAMETER, cursor);
    }

    private Uri UpdatePaginationLimit(Uri uri)
    {
        return UpdateUriParameter(uri, LIMIT_PARAMETER, PaginationLimit.ToString());
    }

    private static Uri UpdateUriParameter(Uri uri, string paramKey, string paramValue)
    {
        ArgumentNullException.ThrowIfNull(uri, nameof(uri));

        var uriBuilder = new UriBuilder(uri);
        // Parsing the existing query keeps other parameters, and assigning by key replaces rather
        // than duplicates, so "?limit=1000" with cursor "x" becomes "?limit=1000&cursor=x".
        NameValueCollection query = HttpUtility.ParseQueryString(uriBuilder.Query);

        query[paramKey] = paramValue;
        uriBuilder.Query = query.ToString();

        return uriBuilder.Uri;
    }

    public async Task<bool> TestConnection()
    {
        HttpResponseMessage? response;
        try
        {
            // The absolute URL is used as given and this call skips the stored retry wait.
            response = await httpClient.GetAsync(ENDPOINT_ACCOUNT_INFO).ConfigureAwait(false)
                       ?? throw new NullReferenceException("Response is null.");
        }
        catch (TaskCanceledException tce)
        {
            throw new TimeoutException($"(TaskCanceledException) Request timeout: {httpClient.Timeout}", tce);
        }
        catch (HttpRequestException hre)
        {
            throw new FivetranException("(HttpRequestException) " + hre.Message, hre);
        }

        // True is returned only for 200; every other status throws, so the method never returns
        // false, and a 429 is thrown instead of retried.
        return response.StatusCode switch
        {
            HttpStatusCode.OK => true,
            HttpStatusCode.TooManyRequests => throw new TooManyRequestsException(""),
            HttpStatusCode.Unauthorized => throw new UnauthorizedException(""),
            HttpStatusCode.NotFound => throw new NotFoundException($"Endpoint: {response?.RequestMessage?.RequestUri}\n" +
                                                                   $"Content: {response?.Content?.ReadAsStringAsync().ConfigureAwait(false).GetAwaiter().GetResult()}"),
            HttpStatusCode.BadRequest => throw new BadRequestException(
                $"{response.StatusCode} - {response.ReasonPhrase}\n" +
                $"Endpoint: {response?.RequestMessage?.RequestUri}\n" +
                $"Content: {response?.Content?.ReadAsStringAsync().ConfigureAwait(false).GetAwaiter().GetResult()}"),
            HttpStatusCode.RequestTimeout => throw new TimeoutException($"Request timeout: {httpClient.Timeout}"),
            _ => throw new FivetranException(
                $"{response.StatusCode} - {response.ReasonPhrase}\n" +
                $"Endpoint: {response?.RequestMessage?.RequestUri}\n" +
                $"Content: {response?.Content?.ReadAsStringAsync().ConfigureAwait(false).GetAwaiter().GetResult()}")
        };
    }

    /// <summary>
    /// Retrieves a list of groups.
    /// </summary>
    /// <returns>A list of groups.</returns>
    /// <exception cref="ApiManager.DeserializationException">Thrown when there is an error deserializing the response.</exception>
    public async Task<List<Groups>> GetGroups()
    {
        // Uses the overload without placeholder arguments and keeps pagination on, so all group
        // pages are fetched and merged.
        return await GetAllResults<Groups>(ENDPOINT_GROUPS_SUFFIX).ConfigureAwait(false);
    }

    /// <summary>
    /// Retrieves the details of a specific destination.
    /// </summary>
    /// <param name="destinationId">The ID of the destination.</param>
    /// <returns>The details of the destination.</returns>
    /// <exception cref="ApiManager.DeserializationException">Thrown when there is an error deserializing the response.</exception>
    /// <exception cref="System.ArgumentException">Thrown when the parameter is null.</exception>
    public async Task<DestinationDetails> GetDestinationDetails(string destinationId)
    {
        // Non-paginable: the response holds one object, wrapped in a one-element list, so element
        // 0 is the destination.
        return (await GetAllResults<DestinationDetails>(ENDPOINT_DESTINATION_DETAILS_SUFFIX, new[] { destinationId }, false).ConfigureAwait(false))[0];
    }

    /// <summary>
    /// Retrieves all Connectors from Fivetrans REST API using the specified group ID. Pagination enabled.
    /// </summary>
    /// <param name="groupId">The ID of the group.</param>
    /// <returns>A list of Connectors.</returns>
    /// <exception cref="ApiManager.DeserializationException">Thrown when there is an error deserializing the response.</exception>
    /// <exception cref="System.ArgumentException">Thrown when the parameter is null.</exception>
    public async Task<List<Connectors>> GetConnectors(string groupId)
    {
        // Paginated, so every connector page in the group is fetched before the list is returned.
        return await GetAllResults<Connectors>(ENDPOINT_CONNECTORS_SUFFIX, new[] { groupId }).ConfigureAwait(false);
    }

    /// <summary>
    /// Retrieves the connector schemas for the specified connector ID.
    /// </summary>
    /// <param name="connectorId">The ID of the connector.</param>
    /// <returns>The connector schemas.</returns>
    /// <exception cref="ApiManager.DeserializationException">Thrown when there is an error deserializing the response.</exception>
    /// <exception cref="System.ArgumentException">Thrown when the parameter is null.</exception>
    public async Task<ConnectorSchemas> GetConnectorSchemas(string connectorId)
    {
        // Non-paginable: the whole schema object comes from a single response.
        return (await GetAllResults<ConnectorSchemas>(ENDPOINT_CONNECTOR_SCHEMAS_SUFFIX, new[] { connectorId }, false).ConfigureAwait(false))[0];
    }

    /// <summary>
    /// Retrieves table columns for specified Connectors schema and table.
    /// </summary>
    /// <param name="connectorId">The ID of the connector.</param>
    /// <param name="schemaName">The name of the schema.</param>
    /// <param name="tableName">The name of the table.</param>
    /// <returns>A task representing the asynchronous operation. The result is the table columns.</returns>
    /// <exception cref="ApiManager.DeserializationException">Thrown when there is an error deserializing the response.</exception>
    /// <exception cref="System.ArgumentException">Thrown when the parameter is null.</exception>
    public async Task<TableColumns> GetTableColumns(string connectorId, string schemaName, string tableName)
    {
        // All three names are escaped before they fill the template, so names with spaces or
        // slashes stay inside their own path segments.
        return (await GetAllResults<TableColumns>(ENDPOINT_TABLE_COLUMNS_SUFFIX, new[] { connectorId, schemaName, tableName }, false).ConfigureAwait(false))[0];
    }

    public void Dispose()
    {
        // The client is disposed even when it was passed in, so a caller who injects one hands
        // over its ownership.
        httpClient.Dispose();
        GC.SuppressFinalize(this);
    }
}
