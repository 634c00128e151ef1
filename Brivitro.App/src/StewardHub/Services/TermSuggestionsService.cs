/*
 * Turns the term suggestion counts from the repository into a progress card showing the share of
 * unrecognized items and the share of approved items among them.
 */
using System.Threading.Tasks;
using Brivitro.App.Data.MetadataServer;
using Brivitro.Model.Data.StewardHub.Models;

namespace Brivitro.App.StewardHub.Services;

public class TermSuggestionsService : ITermSuggestionsService
{
    private readonly IUnitOfWork unitOfWork;

    public TermSuggestionsService(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<StewardHubProgressData> GetTermSuggestionsProgressDataAsync()
    {
        var result = await unitOfWork.StewardHub.TermSuggestions.GetTermSuggestionsProgressDataAsync();
        // The result is read by position: 0 is the total, 1 the unrecognized count and 2 the
        // approved count; rejected is derived below.
        int total = result[0];
        int unrecognized = result[1];
        int approved = result[2];
        int rejected = unrecognized - approved;

        // Float percentages, e.g. 50 of 200 gives 25; a zero total or zero reviewed count gives
        // 0.
        return new StewardHubProgressData("Term suggestions", total == 0 ? 0 : (int)(1.0f * unrecognized / total * 100), "Progress", $"{unrecognized}/{total}", unrecognized == 0 ? 0 : (int)(1.0f * approved / unrecognized * 100), "Approved/Rejected", $"{approved}/{rejected}", "Review suggestions");
    }
}
