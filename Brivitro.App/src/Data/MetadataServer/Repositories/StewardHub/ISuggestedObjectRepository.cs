/*
 * Non-generic contract that reads one ApprovableSuggestion by integer id asynchronously and writes
 * it back synchronously through UpdateSuggestion.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Threading.Tasks;

namespace Brivitro.App.Data.MetadataServer.Repositories.StewardHub
{
    public interface ISuggestedObjectRepository
    {
        Task<ApprovableSuggestion> GetSuggestionAsync(int id);
        void UpdateSuggestion(ApprovableSuggestion approvableSuggestion);
    }
}
