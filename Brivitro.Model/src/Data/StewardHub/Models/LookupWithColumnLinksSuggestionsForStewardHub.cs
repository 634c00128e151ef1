/*
 * Adds nothing to LookupForStewardHub and serves as a separate type for column-link suggestions.
 */
namespace Brivitro.Model.Data.StewardHub.Models
{
    public class LookupWithColumnLinksSuggestionsForStewardHub : LookupForStewardHub
    {
    }
}
