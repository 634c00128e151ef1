/*
 * Approves or rejects stored suggestions of one kind, named by a type string. The string selects a
 * tracking service and a repository. Each id is loaded one at a time, stamped with the decision,
 * the user name and the UTC time, and marked as updated. A single save then covers the whole
 * batch. The per-kind sub-services are wrapped in Lazy, so each is created only when its property
 * is first read.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Data.MetadataServer.Repositories.StewardHub;
using Brivitro.Data.Base.Tools;

namespace Brivitro.App.StewardHub.Services;

public class StewardHubService : IStewardHubService
{
    /// <summary>
    /// These five values are the keys that SuggestedObjectRepositoryProvider switches on, matched
    /// exactly; that provider throws ArgumentException for any other value.
    /// </summary>
    public const string LOOKUP_SUGGESTION_TYPE = "lookup";
    public const string TERM_SUGGESTION_TYPE = "term";
    public const string LOOKUP_COLUMN_LINK_SUGGESTION_TYPE = "lookup_columns";
    public const string LOOKUP_TERM_LINK_SUGGESTION_TYPE = "lookup_terms";
    public const string PRIMARY_KEY_SUGGESTION_TYPE = "primary_key";
    private readonly IUnitOfWork unitOfWork;
    private readonly ISuggestedObjectRepositoryProvider suggestedObjectRepositoryProvider;
    private readonly IStewardHubSuggestionTrackingServiceProvider stewardHubSuggestionTrackingServiceProvider;
    private readonly Lazy<ITermSuggestionsService> termSuggestions;
    private readonly Lazy<ILookupSuggestionsService> lookupSuggestions;
    private readonly Lazy<ILookupsColumnsSuggestionsService> lookupsColumnsSuggestions;
    private readonly Lazy<ILookupsTermsSuggestionsService> lookupsTermsSuggestions;
    private readonly Lazy<IPrimaryKeysSuggestionsService> primaryKeysSuggestions;

    public ITermSuggestionsService TermSuggestions => termSuggestions.Value;
    public ILookupSuggestionsService LookupSuggestions => lookupSuggestions.Value;
    public ILookupsColumnsSuggestionsService LookupsColumnsSuggestions => lookupsColumnsSuggestions.Value;
    public ILookupsTermsSuggestionsService LookupsTermsSuggestions => lookupsTermsSuggestions.Value;
    public IPrimaryKeysSuggestionsService PrimaryKeysSuggestionsService => primaryKeysSuggestions.Value;

    public StewardHubService(
        IUnitOfWork unitOfWork,
        Lazy<ITermSuggestionsService> termSuggestions,
        Lazy<ILookupSuggestionsService> lookupSuggestions,
        Lazy<ILookupsColumnsSuggestionsService> lookupsColumnsSuggestions,
        Lazy<ILookupsTermsSuggestionsService> lookupsTermsSuggestions,
        Lazy<IPrimaryKeysSuggestionsService> primaryKeysSuggestionsService,
        IStewardHubSuggestionTrackingServiceProvider stewardHubSuggestionTrackingServiceProvider,
        ISuggestedObjectRepositoryProvider suggestedObjectRepositoryProvider)
    {
        this.unitOfWork = unitOfWork;
        this.termSuggestions = termSuggestions;
        this.lookupSuggestions = lookupSuggestions;
        this.lookupsColumnsSuggestions = lookupsColumnsSuggestions;
        this.lookupsTermsSuggestions = lookupsTermsSuggestions;
        this.primaryKeysSuggestions = primaryKeysSuggestionsService;
        this.stewardHubSuggestionTrackingServiceProvider = stewardHubSuggestionTrackingServiceProvider;
        this.suggestedObjectRepositoryProvider = suggestedObjectRepositoryProvider;
    }

    public async Task<bool> ApproveObjectSuggestionsAsync(int[] suggestionsId, string suggestionType, CancellationToken cancellationToken = default)
    {
        // Approve and reject differ only in the flag written to each suggestion and in the
        // tracking event sent.
        return await ProcessObjectSuggestionsAsync(suggestionsId, suggestionType, true, cancellationToken);
    }

    public async Task<bool> RejectObjectSuggestionsAsync(int[] suggestionsId, string suggestionType, CancellationToken cancellationToken = default)
    {
        return await ProcessObjectSuggestionsAsync(suggestionsId, suggestionType, false, cancellationToken);
    }

    private async Task<bool> ProcessObjectSuggestionsAsync(int[] suggestionsId, string suggestionType, bool isApproved, CancellationToken cancellationToken)
    {
        // Tracking is sent with the id count before any suggestion is read; a null provider or
        // null service skips it.
        stewardHubSuggestionTrackingServiceProvider?.GetService(suggestionType)?.Track(isApproved, suggestionsId?.Length);
        ISuggestedObjectRepository repository = suggestedObjectRepositoryProvider.GetRepository(suggestionType);

        // suggestionsId must not be null: the tracking call accepts null, but this loop does not.
        // Ids with no stored suggestion are skipped without an error.
        foreach (int suggestionId in suggestionsId)
        {
            var suggestion = await repository.GetSuggestionAsync(suggestionId);
            if (suggestion != null)
            {
                suggestion.Approved = isApproved;
                suggestion.ApprovedBy = LoginStrategy.GetUserName();
                suggestion.ApprovedAt = DateTime.UtcNow;
                repository.UpdateSuggestion(suggestion);
            }
        }

        // The cancellation token reaches only this save, not the per-id reads.
        int savedObjectsCount = await unitOfWork.SaveAsync(cancellationToken);
        // Success means the count SaveAsync reports equals the number of ids passed in. For
        // example, three ids with one not found leave two suggestions updated, so the result is
        // false unless the save still reports three.
        return savedObjectsCount == suggestionsId.Length;
    }
}
