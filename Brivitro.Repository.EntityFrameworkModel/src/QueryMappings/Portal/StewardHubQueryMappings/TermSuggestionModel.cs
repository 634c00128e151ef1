/*
 * Holds a suggested term name with its suggestion id and a counter, all init-only.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;

public class TermSuggestionModel
{
    public string TermName { get; init; }
    public int SuggestionId { get; init; }
    public int Counter { get; init; }
}
