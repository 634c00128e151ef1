using System.Threading.Tasks;
using Brivitro.Model.Data.StewardHub.Models;

namespace Brivitro.App.StewardHub.Services;

/// <summary>
/// Progress of the lookup suggestions waiting for review.
/// </summary>
public interface ILookupSuggestionsService
{
    Task<StewardHubProgressData> GetLookupSuggestionsProgressDataAsync();
}
