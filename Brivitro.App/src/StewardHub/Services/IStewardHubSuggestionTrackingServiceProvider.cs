/*
 * Contract returning a tracking service chosen by a suggestion-type string.
 */
namespace Brivitro.App.StewardHub.Services;

public interface IStewardHubSuggestionTrackingServiceProvider
{
    StewardHubSuggestionTrackingService GetService(string suggestionType);
}
