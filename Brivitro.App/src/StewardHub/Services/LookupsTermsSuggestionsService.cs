/*
 * Produces the lookup term link suggestion progress card from the counts the repository returns,
 * in the same shape as the other suggestion progress services.
 */
using System.Threading.Tasks;
using Brivitro.Model.Data.StewardHub.Models;
using Brivitro.App.Data.MetadataServer;

namespace Brivitro.App.StewardHub.Services;

public class LookupsTermsSuggestionsService : ILookupsTermsSuggestionsService
{
    private readonly IUnitOfWork unitOfWork;

    public LookupsTermsSuggestionsService(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<StewardHubProgressData> GetLookupTermLinksSuggestionsProgressDataAsync()
    {
        // Positions 0, 1 and 2 of the result hold the total, unrecognized and approved counts, so
        // the result must have at least three entries.
        var result = await unitOfWork.StewardHub.LookupsTermsSuggestions.GetLookupTermLinksSuggestionsProgressDataAsync();
        int total = result[0];
        int unrecognized = result[1];
        int approved = result[2];
        // Rejected is what remains of the unrecognized count after approvals; for example, 7 minus
        // 5 is 2.
        int rejected = unrecognized - approved;
        // Percentages go through float, e.g. 20 of 80 gives 25; a zero denominator gives 0.
        return new StewardHubProgressData("Lookup term links suggestions", total == 0 ? 0 : (int)(1.0f * unrecognized / total * 100), "Progress", $"{unrecognized}/{total}", unrecognized == 0 ? 0 : (int)(1.0f * approved / unrecognized * 100), "Approved/Rejected", $"{approved}/{rejected}", "Review suggestions");
    }
}
