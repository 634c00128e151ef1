/*
 * Wraps the Hevo REST API over a HevoRestClient and turns raw deserialized records into the final
 * model types. Public methods build a relative path and pass it to GetPaginable, which loops
 * GetPaginableSingle along the starting_after cursor, or to GetUnpaginable, which makes one
 * request. Both helpers parse the body through DeserializeResponse into a HevoResponseWrapper and
 * unwrap its Data. On a 429 they wait for the Retry-After delta, or 60 seconds without one, and
 * repeat the request, while other non-OK codes become exceptions built by
 * GetUnsuccessfulRequestException. GetPipeline runs four such fetches at once and assembles one
 * HevoPipeline, and Dispose releases the owned rest client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

using Brivitro.Hevo.Models.Final;
using Brivitro.Hevo.Models.Raw;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Brivitro.Hevo.ApiManager
{
    /* 
    Basic connector works per endpoint. Hevo API documentation: https://docs.hevodata.com/reference/api-reference-overview#objects.
    Each method requests some information (and possibly any nested information), merges it into one class and returns after completion.
        - It also uses try-catch blocks as a skiping mechanism to avoid exceptions when handling missing attributes.
        - Every time a status code 429 (Too Many Requests) is received, it awaits some time, and retries the request.
        - If Unauthorized, Timeout or other exception is received, it throws it. HttpRequestException is wrapped in a HevoException.
    */
    public class HevoApiCaller : IDisposable
    {
        #region Pagination Constants
        // Documentation: https://docs.hevodata.com/reference/api-reference-overview#pagination.
        private const int UPPER_PAGINATION_LIMIT = 100; // Maximium retrieved record instances per list in one API call.

        /// <summary>
        /// Query parameter names: limit is sent with every page, and starting_after only from the
        /// second page on, carrying the cursor of the previous page.
        /// </summary>
        private const string PAGINATION_LIMIT_PARAMETER = "limit";
        private const string PAGINATION_CURSOR_PARAMETER = "starting_after";
        #endregion

        #region Rate Limit Constant
        // "Rate limit restart" is the time required to "recover" requests allowance after being Rate Limited.
        // Documentation: https://docs.hevodata.com/reference/api-reference-overview#rate-limiting.
        private const int API_RATE_LIMIT_RESTART_SECONDS = 60;
        #endregion

        /// <summary>
        /// Http Client with credentials secured.
        /// </summary>
        private readonly HevoRestClient client;

        /// <summary>
        /// Creates rest client to Hevo API.
        /// </summary>
        /// <param name="username">User name used for API authentication.</param>
        /// <param name="password">Password used for API authentication.</param>
        /// <param name="urlBase">Template for REST API URL in form of <i>dummy.api.hev.io</i> or another link</param>
        /// <param name="timeout">Timeout in seconds for connection to Hevo REST API.</param>
        public HevoApiCaller(string username, string password, string urlBase, int timeout)
        {
            // The rest client owns the underlying HttpClient and is released by Dispose; calls
            // made after disposal go through a disposed HttpClient.
            client = new HevoRestClient(username, password, urlBase, timeout);
        }

        /// <summary>
        /// Tests connectivity on "pipelines" endpoint and tries to parse json into readable format.
        /// </summary>
        /// <returns></returns>
        public async Task<bool> TestConnection()
        {
            // Relative path; HevoRestClient prefixes it with urlBase plus "/api/public/v2.0".
            const string url = "/pipelines";
            HttpResponseMessage response;
            // Unlike the fetch helpers, this method translates transport failures: an HttpClient
            // timeout surfaces as TaskCanceledException and is rethrown as TimeoutException, and
            // HttpRequestException is wrapped in HevoException.
            try
            {
                response = await this.client.GetResponse(url).ConfigureAwait(false)
                    ?? throw new NullReferenceException("Response is null.");
            }
            catch (TaskCanceledException e)
            {
                throw new TimeoutException($"(TaskCanceledException) Request timeout: {this.client}", e);
            }
            catch (HttpRequestException e)
            {
                throw new HevoException("(HttpRequestException) " + e.Message, e);
            }

            // There is no retry here; a 429 is reported at once as TooManyRequestsException, and
            // each other non-OK status maps to its own exception type.
            switch (response.StatusCode)
            {
                case HttpStatusCode.OK:
                    // Success needs both a 200 status and a body that parses as a wrapped pipeline
                    // list; a 200 with an unparseable body throws DeserializationException.
                    var isTestSuccess = await CanDeserializeTestResponse(response);

                    if (isTestSuccess)
                    {
                        return true; // Success
                    }
                    throw new DeserializationException("Response deserialization failed.");

                case HttpStatusCode.TooManyRequests:
                    throw new TooManyRequestsException("");

                case HttpStatusCode.Unauthorized:
                    throw new UnauthorizedException("");

                case HttpStatusCode.NotFound:
                    // The body is read synchronously so the message can include the server's
                    // explanation next to the requested URI.
                    throw new NotFoundException(
                        "Endpoint: " + response?.RequestMessage?.RequestUri + "\n" +
                        "Content: " + response?.Content?.ReadAsStringAsync()?.ConfigureAwait(false).GetAwaiter().GetResult());

                case HttpStatusCode.BadRequest:
                    throw new BadRequestException(response.StatusCode + " - " + response.ReasonPhrase +
                        "\n" + "Endpoint: " + response?.RequestMessage?.RequestUri +
                        "\n" + "Content: " + response?.Content?.ReadAsStringAsync()?.ConfigureAwait(false).GetAwaiter().GetResult());

                case HttpStatusCode.RequestTimeout:
                    throw new TimeoutException($"Request timeout: {this.client.Timeout}");

                default:
                    throw new HevoException(response.StatusCode + " - " + response.ReasonPhrase +
                        "\n" + "Endpoint: " + response?.RequestMessage?.RequestUri +
                        "\n" + "Content: " + response?.Content?.ReadAsStringAsync()?.ConfigureAwait(false).GetAwaiter().GetResult());
            }
        }

        /// <summary>
        /// Any exception from deserialization, including an empty body or a null result, becomes
        /// false; the parsed list is discarded, since only whether parsing works matters.
        /// </summary>
        public static async Task<bool> CanDeserializeTestResponse(HttpResponseMessage response)
        {
            try
            {
                await DeserializeResponse<HevoResponseWrapper<List<RawHevoPipeline>>>(response).ConfigureAwait(false);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Gets list of pipelines with <b>basic information</b> only.
        /// </summary>
        /// <returns>List of <see cref="Models.Final.HevoPipelineInfo"/>.</returns>
        public async Task<List<HevoPipelineInfo>> GetAllPipelines()
        {
            const string url = "/pipelines";
            // Every page is gathered before mapping, so the result holds the full pipeline list,
            // not just the first 100.
            var rawData = await GetPaginable<RawHevoPipeline>(url).ConfigureAwait(false);
            return rawData.Select(rawPipeline =>
            new HevoPipelineInfo(rawPipeline)).ToList();
        }

        #region Pipeline
        /// <summary>
        /// The four tasks are started before anything is awaited, so their requests overlap. If
        /// basics, input objects or mappings fail, the exception from awaiting Task.WhenAll fails
        /// the whole call, while a failed transformation fetch only leaves the script null.
        /// </summary>
        public async Task<HevoPipeline> GetPipeline(int pipelineId)
        {
            var basicsTask = GetPipelineBasics(pipelineId);
            var inputObjectsTask = GetPipelineInputObjects(pipelineId);
            var transformationTask = GetTransformation(pipelineId);
            var mappingTask = GetMappings(pipelineId);

            await Task.WhenAll(basicsTask, inputObjectsTask, transformationTask, mappingTask).ConfigureAwait(false);
            // Every task has finished after WhenAll, so these awaits return the stored results
            // without waiting.
            HevoPipeline pipeline = await basicsTask;

            pipeline.InputObjects = await inputObjectsTask;
            pipeline.TransformationScript = await transformationTask;
            pipeline.Mappings = await mappingTask;
            
            return pipeline;
        }

        private async Task<HevoPipeline> GetPipelineBasics(int pipelineId)
        {
            var url = $"/pipelines/{pipelineId}";
            var pipeline = await GetUnpaginable<RawHevoPipeline>(url).ConfigureAwait(false);
            return new HevoPipeline(pipeline);
        }

        private async Task<List<string>> GetPipelineInputObjects(int pipelineId)
        {
            var url = $"/pipelines/{pipelineId}/objects";
            var rawInputList = await GetPaginable<RawHevoPipelineInputObject>(url).ConfigureAwait(false);

            // Objects without a name are dropped, so the list can be shorter than the number of
            // records returned.
            return rawInputList.Where(rawInput => rawInput.Name != null).Select(rawInput => rawInput.Name).ToList();
        }

        /// <summary>
        /// Any exception, including unauthorized, not found or a timeout, is swallowed here and the
        /// pipeline gets a null script.
        /// </summary>
        private async Task<string> GetTransformation(int pipelineId)
        {
            try
            {
                var url = $"/pipelines/{pipelineId}/transformations";
                var transformation = await GetUnpaginable<RawHevoTransformation>(url).ConfigureAwait(false);

                return transformation.Script;
            }
            catch (Exception)
            {
                return null; // Skip -> Null value for missing data.
            }
        }
        #region Mapping
        /// <summary>
        /// Lists the pipeline's event types, then fetches one mapping per named event type. Every
        /// mapping request is started before any is awaited, so 3 event types give the paginated
        /// listing plus 3 concurrent mapping requests, each retrying its own 429s.
        /// </summary>
        private async Task<List<HevoMapping>> GetMappings(int pipelineId)
        {
            var url = $"/pipelines/{pipelineId}/event-types";
            var rawEvents = await GetPaginable<RawHevoEvents>(url).ConfigureAwait(false);
            var eventNames = rawEvents.Where(rawInput => rawInput.Name != null).Select(rawEvent => rawEvent.Name);

            var mappingsToBeFound = new List<Task<RawHevoMapping>>();
            foreach (var eventName in eventNames)
            {
                var mappingUrl = $"/pipelines/{pipelineId}/mappings/{eventName}";
                var mappingFindingTask = GetUnpaginable<RawHevoMapping>(mappingUrl);
                mappingsToBeFound.Add(mappingFindingTask);
            }

            // Task.WhenAll keeps the order of the task list, so mappings come back in event-type
            // order; one failed mapping request fails the whole method.
            var rawMappings = await Task.WhenAll(mappingsToBeFound);

            return rawMappings.Select(rawMapping => new HevoMapping(rawMapping)).ToList();
        }
        #endregion
        #endregion

        #region Model
        public async Task<List<HevoModelInfo>> GetAllModels()
        {
            const string url = "/models";
            var rawData = await GetPaginable<RawHevoModel>(url).ConfigureAwait(false);
            var allModels = rawData.Select(rawModel => new HevoModelInfo(rawModel)).ToList();

            return allModels;
        }

        public async Task<HevoModel> GetModel(int modelId)
        {
            var url = $"/models/{modelId}";
            var rawModel = await GetUnpaginable<RawHevoModel>(url).ConfigureAwait(false);
            return new HevoModel(rawModel);
        }
        #endregion

        #region Rate Limit Functions
        private static async Task<bool> AwaitTooManyRequests(HttpResponseMessage response)
        {
            // Retry-After given as a delta wins: "Retry-After: 30" gives 30000 ms. When the header
            // is missing or carries a date, Delta is null and the wait is 60 * 1000 = 60000 ms.
            var retryTime = (int)(response.Headers.RetryAfter?.Delta?.TotalMilliseconds ?? API_RATE_LIMIT_RESTART_SECONDS * 1000);
            await Task.Delay(retryTime).ConfigureAwait(false);
            // The result is always true and the callers ignore it; they only rely on the delay
            // having passed.
            return true;
        }
        #endregion

        #region Error Handling Functions
        /// <summary>
        /// Checks status code, then generates an exception message.
        /// </summary>
        /// <param name="response">Unsuccessful Response Message.</param>
        private HevoException GetUnsuccessfulRequestException(HttpResponseMessage response)
        {
            // Callers deal with 200 and 429 before calling this, so only failure codes arrive. The
            // exception is returned rather than thrown so callers can write throw at the call
            // site.
            switch (response.StatusCode)
            {
                case HttpStatusCode.Unauthorized:
                    return new UnauthorizedException("");

                case HttpStatusCode.NotFound:
                    return new NotFoundException(
                        "Endpoint: " + response?.RequestMessage?.RequestUri + "\n" +
                        "Content: " + response.Content.ReadAsStringAsync().ConfigureAwait(false).GetAwaiter().GetResult());

                case HttpStatusCode.RequestTimeout:
                    // Because the method returns HevoException, the TimeoutException here is a
                    // HevoException subtype, so callers catching HevoException also catch it.
                    return new TimeoutException($"Request timeout: {this.client.Timeout}");
                case HttpStatusCode.BadRequest:
                    return new BadRequestException(response.StatusCode + " - " + response.ReasonPhrase +
                        "\n" + "Endpoint: " + response?.RequestMessage?.RequestUri +
                        "\n" + "Content: " + response?.Content?.ReadAsStringAsync().ConfigureAwait(false).GetAwaiter().GetResult());

                default:
                    return new HevoException(response.StatusCode + " - " + response.ReasonPhrase +
                        "\n" + "Endpoint: " + response?.RequestMessage?.RequestUri +
                        "\n" + "Content: " + response?.Content?.ReadAsStringAsync().ConfigureAwait(false).GetAwaiter().GetResult());
            }
        }
        #endregion

        #region Deserialization
        /// <summary>
        /// Reads the body and deserializes it as T. An empty body is an error, and so is a result
        /// of null, which is what a literal JSON null body produces.
        /// </summary>
        private static async Task<T> DeserializeResponse<T>(HttpResponseMessage response)
        {
            var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

            if (string.IsNullOrEmpty(content))
            {
                throw new DeserializationException($"Response content is empty.\nURL: {response.RequestMessage?.RequestUri}");
            }

            var settings = new JsonSerializerSettings
            {
                Error = (object sender, ErrorEventArgs args) =>
                {
                    // Only errors at JSON paths ending in these suffixes are marked handled, so a
                    // bad value there is skipped and leaves that member at its default. Any path
                    // ending in "url", for example data[0].logo_url, matches; an error at any
                    // other path still aborts deserialization.
                    var path = args.ErrorContext.Path;
                    if (path.EndsWith("oauth_account_added_by")
                        || path.EndsWith("logo_url")
                        || path.EndsWith("url"))
                    {
                        args.ErrorContext.Handled = true;
                    }
                },
            };

            T data;
            try
            {
                data = JsonConvert.DeserializeObject<T>(content, settings);
            }
            catch (Exception e)
            {
                // The original exception is not attached as an inner exception; only its message
                // and stack trace go into the text, along with the URL.
                throw new DeserializationException($"Error deserializing response: {e.Message}." +
                    $"\nURL: {response.RequestMessage?.RequestUri}\nStackTrace: {e.StackTrace}");
            }

            if (data == null)
            {
                throw new DeserializationException($"Response object is null." +
                    $"\nURL: {response.RequestMessage?.RequestUri}");
            }

            return data;
        }
        #endregion

        #region Pagination
        /// <summary>
        /// Builds the query string for one page: with no cursor "/pipelines" becomes
        /// "/pipelines?limit=100", and with cursor "abc" it becomes
        /// "/pipelines?limit=100&amp;starting_after=abc". The cursor is inserted as received.
        /// </summary>
        private static string BuildPaginatedUrl(string url, string? paginationCursor = null)
        {
            if (paginationCursor == null)
            {
                return $"{url}?{PAGINATION_LIMIT_PARAMETER}={UPPER_PAGINATION_LIMIT}";
            }

            return $"{url}?{PAGINATION_LIMIT_PARAMETER}={UPPER_PAGINATION_LIMIT}&{PAGINATION_CURSOR_PARAMETER}={paginationCursor}";
        }

        private async Task<HevoResponseWrapper<T>> GetPaginableSingle<T>(string url, string? paginationCursor = null)
        {
            // Transport failures such as timeouts or connection errors are not caught here and
            // reach the caller as thrown by HttpClient.
            var response = await client.GetResponse(BuildPaginatedUrl(url, paginationCursor)).ConfigureAwait(false);

            switch (response.StatusCode)
            {
                case HttpStatusCode.OK:
                    var paginableResponse = await DeserializeResponse<HevoResponseWrapper<T>>(response).ConfigureAwait(false);

                    // A well-formed envelope with no data member is treated as a format error,
                    // raised as FormatException rather than as a HevoException.
                    if (paginableResponse.Data is null)
                    {
                        throw new FormatException("Received bad format of the data from Hevo");
                    }

                    var info = paginableResponse.Pagination;
                    return new HevoResponseWrapper<T>(paginableResponse.Data, info);

                case HttpStatusCode.TooManyRequests:
                    await AwaitTooManyRequests(response).ConfigureAwait(false);
                    // There is no retry count; each 429 waits and then repeats the same page with
                    // the same cursor, so the call returns only after a non-429 answer.
                    return await GetPaginableSingle<T>(url, paginationCursor).ConfigureAwait(false);

                default:
                    throw GetUnsuccessfulRequestException(response);
            }
        }

        /// <summary>
        /// Collects every page into one list. Paging stops when the response has no pagination
        /// block or no StartingAfter cursor: for 250 records the pages hold 100, 100 and 50, and
        /// the third carries no cursor, so the loop ends with 250 items.
        /// </summary>
        private async Task<List<T>> GetPaginable<T>(string url)
        {
            var all = new List<T>();
            string? paginationCursor = null;

            do
            {
                var response = await GetPaginableSingle<List<T>>(url, paginationCursor).ConfigureAwait(false);

                if (response.Data == null)
                {
                    throw new NotFoundException("Response content is empty.\nURL: " + url);
                }

                all.AddRange(response.Data);
                // The cursor for the next request comes from the response, not from the last
                // record's id, so its meaning is left to the server.
                paginationCursor = response.Pagination?.StartingAfter;

            } while (paginationCursor != null);

            return all;
        }
        #endregion

        #region Noneable
        /// <summary>
        /// Same status handling as GetPaginableSingle but without a query string; the body must
        /// still be wrapped in a data envelope, and its Data is returned unwrapped.
        /// </summary>
        private async Task<T> GetUnpaginable<T>(string url)
        {
            var response = await client.GetResponse(url).ConfigureAwait(false);
            switch (response.StatusCode)
            {
                case HttpStatusCode.OK:
                    var nonPaginableResponse = await DeserializeResponse<HevoResponseWrapper<T>>(response).ConfigureAwait(false);

                    if (nonPaginableResponse.Data is null)
                    {
                        throw new FormatException("Received bad format of the data from Hevo");
                    }

                    return nonPaginableResponse.Data;

                case HttpStatusCode.TooManyRequests:
                    await AwaitTooManyRequests(response).ConfigureAwait(false);
                    return await this.GetUnpaginable<T>(url).ConfigureAwait(false);

                default:
                    throw this.GetUnsuccessfulRequestException(response);
            }
        }
        #endregion
        #region IDisposable
        /// <summary>
        /// Disposes the rest client, which in turn disposes its HttpClient.
        /// </summary>
        public void Dispose()
        {
            ((IDisposable)this.client).Dispose();
        }
        #endregion
    }
}
