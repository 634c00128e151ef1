/*
 * Turns the lookup column link suggestion counts into a progress card: the share of unrecognized
 * items in the total, the share of approved items among them, and both raw ratios as text.
 */
using System.Threading.Tasks;
using Brivitro.Model.Data.StewardHub.Models;
using Brivitro.App.Data.MetadataServer;

namespace Brivitro.App.StewardHub.Services;

public class LookupsColumnsSuggestionsService : ILookupsColumnsSuggestionsService
{
    private readonly IUnitOfWork unitOfWork;

    public LookupsColumnsSuggestionsService(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<StewardHubProgressData> GetLookupColumnLinksSuggestionsProgressDataAsync()
    {
        var result = await unitOfWork.StewardHub.LookupsColumnsSuggestions.GetLookupColumnLinksSuggestionsProgressDataAsync();
        // The repository result is read by position (0 total, 1 unrecognized, 2 approved), so it
        // must hold at least three entries.
        int total = result[0];
        int unrecognized = result[1];
        int approved = result[2];
        // For example, 12 unrecognized with 9 approved gives 3 rejected and a 75 percent approved
        // share.
        int rejected = unrecognized - approved;
        // An empty total or an empty unrecognized count gives a zero percentage rather than
        // NaN or infinity before the int cast.
        return new StewardHubProgressData("Lookup column links suggestions", total == 0 ? 0 : (int)(1.0f * unrecognized / total * 100), "Progress", $"{unrecognized}/{total}", unrecognized == 0 ? 0 : (int)(1.0f * approved / unrecognized * 100), "Approved/Rejected", $"{approved}/{rejected}", "Review suggestions");
    }
}
