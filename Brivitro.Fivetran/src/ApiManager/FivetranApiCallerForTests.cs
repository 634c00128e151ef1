/*
 * Records in a public flag whether a 429 made the base caller store a retry time.
 */
using System;
using System.Net.Http;

namespace Brivitro.Fivetran.ApiManager;
/// <summary>
/// This class is used for testing purposes only.
/// </summary>
public class FivetranApiCallerForTests : FivetranApiCaller
{
    public bool retryAfterTimeSet;

    public FivetranApiCallerForTests(string apiKey, string apiSecret, int timeout = 120) : base(apiKey, apiSecret,
        timeout)
    {
    }

    public FivetranApiCallerForTests(HttpClient httpClient) : base(httpClient)
    {
    }

    protected override void SetRetryAfterTime(TimeSpan retryAfter)
    {
        // The base sets the shared time first, so the flag turns true only once it is stored; it
        // is never reset.
        base.SetRetryAfterTime(retryAfter);
        retryAfterTimeSet = true;
    }
}
