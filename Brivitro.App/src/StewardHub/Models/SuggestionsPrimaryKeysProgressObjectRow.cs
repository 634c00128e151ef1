/*
 * Extends the linked-to-domains progress row with a flag that, when set at construction, makes the
 * row show a "Suggestions" link; the counting and percent logic is inherited unchanged.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.App.StewardHub.Models;

public class SuggestionsPrimaryKeysProgressObjectRow : LinkedToDomainsProgressObjectRow
{
    /// <summary>
    /// Empty whenever HasSuggestions is false, so only flagged rows show the link.
    /// </summary>
    public override string SuggestionsHyperLink => this.HasSuggestions ? "Suggestions" : string.Empty;
    
    /// <summary>
    /// Init-only, so the flag is fixed once the row is built in an object initializer.
    /// </summary>
    public bool HasSuggestions { get; init; }
    
    public SuggestionsPrimaryKeysProgressObjectRow(int databaseId, SharedObjectTypeEnum.ObjectType objectType, SharedObjectTypeEnum.ObjectType databaseObjectType, string displayName, string linkActionText) : base(databaseId, objectType, databaseObjectType, displayName, linkActionText)
    {
    }

    public SuggestionsPrimaryKeysProgressObjectRow(int databaseId, SharedObjectTypeEnum.ObjectType objectType, SharedObjectTypeEnum.ObjectType databaseObjectType, string displayName, SharedDatabaseTypeEnum.DatabaseType? databaseType, string linkActionText) : base(databaseId, objectType, databaseObjectType, displayName, databaseType, linkActionText)
    {
    }
}
