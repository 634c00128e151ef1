using System.Threading.Tasks;
using Brivitro.Model.Data.StewardHub.Models;

namespace Brivitro.App.StewardHub.Services;

/// <summary>
/// Progress of the suggested links between lookups and columns.
/// </summary>
public interface ILookupsColumnsSuggestionsService
{
    Task<StewardHubProgressData> GetLookupColumnLinksSuggestionsProgressDataAsync();
}
