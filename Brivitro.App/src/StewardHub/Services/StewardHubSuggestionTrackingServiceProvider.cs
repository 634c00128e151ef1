/*
 * Hands out one tracking service per suggestion type string: it is created on the first request,
 * and the cached instance is returned after that. Every distinct string gets its own entry.
 */
using System.Collections.Generic;
using DevExpress.Utils.Extensions;

namespace Brivitro.App.StewardHub.Services;

public class StewardHubSuggestionTrackingServiceProvider : IStewardHubSuggestionTrackingServiceProvider
{
    private readonly Dictionary<string, StewardHubSuggestionTrackingService> trackingServices = new Dictionary<string, StewardHubSuggestionTrackingService>();

    public StewardHubSuggestionTrackingService GetService(string suggestionType)
    {
        return trackingServices.GetOrAdd(suggestionType, x => new StewardHubSuggestionTrackingService(x));
    }
}
