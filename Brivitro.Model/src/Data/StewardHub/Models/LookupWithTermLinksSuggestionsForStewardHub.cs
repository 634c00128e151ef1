/*
 * Adds no members to LookupForStewardHub and is kept as a separate type for term links.
 */
namespace Brivitro.Model.Data.StewardHub.Models
{
    public class LookupWithTermLinksSuggestionsForStewardHub : LookupForStewardHub
    {
    }
}
