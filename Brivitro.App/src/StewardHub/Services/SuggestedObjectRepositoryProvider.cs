/*
 * Resolves a suggestion type string to the matching repository on the injected unit of work,
 * reading it again from unitOfWork.StewardHub on each call.
 */
using System;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Data.MetadataServer.Repositories.StewardHub;

namespace Brivitro.App.StewardHub.Services;

public class SuggestedObjectRepositoryProvider : ISuggestedObjectRepositoryProvider
{
    private readonly IUnitOfWork unitOfWork;

    public SuggestedObjectRepositoryProvider(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public ISuggestedObjectRepository GetRepository(string suggestionType)
    {
        // Matching is an exact, case-sensitive comparison against the StewardHubService constants,
        // so "Term" or "lookup " throws an ArgumentException that names the value.
        return suggestionType switch
        {
            StewardHubService.TERM_SUGGESTION_TYPE => unitOfWork.StewardHub.TermSuggestions,
            StewardHubService.LOOKUP_SUGGESTION_TYPE => unitOfWork.StewardHub.LookupSuggestions,
            StewardHubService.LOOKUP_COLUMN_LINK_SUGGESTION_TYPE => unitOfWork.StewardHub.LookupsColumnsSuggestions,
            StewardHubService.LOOKUP_TERM_LINK_SUGGESTION_TYPE => unitOfWork.StewardHub.LookupsTermsSuggestions,
            StewardHubService.PRIMARY_KEY_SUGGESTION_TYPE => unitOfWork.StewardHub.PrimaryKeySuggestionsRepository,
            _ => throw new ArgumentException($"Invalid suggestion type: '{suggestionType}'"),
        };
    }
}
