/*
 * Builds the lookup suggestions progress card from three counts read from the repository, deriving
 * the rejected count and two whole-number percentages.
 */
using System.Threading.Tasks;
using Brivitro.Model.Data.StewardHub.Models;
using Brivitro.App.Data.MetadataServer;

namespace Brivitro.App.StewardHub.Services;

public class LookupSuggestionsService : ILookupSuggestionsService
{
    private readonly IUnitOfWork unitOfWork;

    public LookupSuggestionsService(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<StewardHubProgressData> GetLookupSuggestionsProgressDataAsync()
    {
        var result = await unitOfWork.StewardHub.LookupSuggestions.GetLookupSuggestionsProgressDataAsync();
        int total = result[0];
        int unrecognized = result[1];
        int approved = result[2];
        // Rejected is not read but derived: with 10 unrecognized and 4 approved it is 6.
        int rejected = unrecognized - approved;

        // The int cast truncates, so 1 of 3 shows as 33.
        return new StewardHubProgressData("Lookups suggestions", total == 0 ? 0 : (int)(1.0f * unrecognized / total * 100), "Progress", $"{unrecognized}/{total}", unrecognized == 0 ? 0 : (int)(1.0f * approved / unrecognized * 100), "Approved/Rejected", $"{approved}/{rejected}", "Review suggestions");
    }
}
