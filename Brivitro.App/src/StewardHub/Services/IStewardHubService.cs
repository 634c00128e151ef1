using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.StewardHub.Services;

/// <summary>
/// Groups the per-kind suggestion services; approve and reject are shared across all kinds and
/// keyed by a type string.
/// </summary>
public interface IStewardHubService
{
    /// <summary>
    /// Interface containing methods to work with suggestion related to Terms and Term Dictionaries
    /// </summary>
    ITermSuggestionsService TermSuggestions { get; }

    /// <summary>
    /// Interface containing methods to work with suggestion related to Lookup Dictionaries
    /// </summary>
    ILookupSuggestionsService LookupSuggestions { get; }
    /// <summary>
    /// Interface containing methods to work with suggestion related to Column suggestions to be linked to Lookup Dictionaries
    /// </summary>
    ILookupsColumnsSuggestionsService LookupsColumnsSuggestions { get; }
    /// <summary>
    /// Interface containing methods to work with suggestion related to Term suggestions for Lookup dictionaries
    /// </summary>
    ILookupsTermsSuggestionsService LookupsTermsSuggestions { get; }

    /// <summary>
    /// Interface containing methods to work with suggestion related to setting table's Primary Keys
    /// </summary>
    IPrimaryKeysSuggestionsService PrimaryKeysSuggestionsService { get; }
    /// <summary>
    /// Takes an array of ids with one suggestionType shared by all of them; the token is optional.
    /// </summary>
    Task<bool> ApproveObjectSuggestionsAsync(int[] suggestionsId, string suggestionType, CancellationToken cancellationToken = default);
    /// <summary>
    /// Mirrors approve with the same inputs; the bool result reports the outcome.
    /// </summary>
    Task<bool> RejectObjectSuggestionsAsync(int[] suggestionsId, string suggestionType, CancellationToken cancellationToken = default);
}
