/*
 * Sends steward hub approve and reject events for one suggestion type, fixed when the instance is
 * built. Approval maps to StewardHubSuggestionApprove and rejection to StewardHubSuggestionSkip.
 * The object count is attached only for batches of more than one. Each event is passed to
 * TrackingRunner.Track as a call to TrackingService.MakeAsyncRequest.
 */
using Brivitro.Tracking.Builders;
using Brivitro.Tracking.Enums;
using Brivitro.Tracking.Models;
using Brivitro.Tracking.Services;

namespace Brivitro.App.StewardHub.Services;

public class StewardHubSuggestionTrackingService
{
    private readonly string suggestionType;

    public StewardHubSuggestionTrackingService(string suggestionType)
    {
        this.suggestionType = suggestionType;
    }

    public void Track(bool isApproved, int? objectsCount)
    {
        if (isApproved)
        {
            TrackApproved(objectsCount);
        }
        else
        {
            TrackRejected(objectsCount);
        }
    }

    private void TrackApproved(int? objectsCount)
    {
        // The lifted comparison is false for null, so a count of null, zero or one sends the event
        // without a count, while 5 sends it with 5.
        if (objectsCount > 1)
        {
            Track(TrackingEventEnum.StewardHubSuggestionApprove, objectsCount);
        }
        else
        {
            Track(TrackingEventEnum.StewardHubSuggestionApprove);
        }
    }

    private void TrackRejected(int? objectsCount)
    {
        if (objectsCount > 1)
        {
            Track(TrackingEventEnum.StewardHubSuggestionSkip, objectsCount);
        }
        else
        {
            Track(TrackingEventEnum.StewardHubSuggestionSkip);
        }
    }

    private void Track(TrackingEventEnum trackingEvent)
    {
        TrackingRunner.Track(() =>
        {
            TrackingService.MakeAsyncRequest(
                new ParametersWithUserBrivitroBuilderEventSpecificType(new TrackingUserParameters(), new TrackingBrivitroParameters(), suggestionType), trackingEvent, false);
        });
    }

    private void Track(TrackingEventEnum trackingEvent, int? objectsCount)
    {
        TrackingRunner.Track(() =>
        {
            TrackingService.MakeAsyncRequest(
                new ParametersWithUserBrivitroBuilderEventSpecificTypeCount(new TrackingUserParameters(), new TrackingBrivitroParameters(), suggestionType, objectsCount), trackingEvent, false);
        });
    }
}
