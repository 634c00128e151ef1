using System.Threading.Tasks;
using Brivitro.Model.Data.StewardHub.Models;

namespace Brivitro.App.StewardHub.Services;

/// <summary>
/// Progress of the term suggestions waiting for review.
/// </summary>
public interface ITermSuggestionsService
{
    Task<StewardHubProgressData> GetTermSuggestionsProgressDataAsync();
}
