/*
 * Contract for primary-key suggestions, bound to SuggestionsPrimaryKeys through two generic base
 * interfaces. It loads suggestion details and counts suggestions. It returns SuggestionsColumns
 * filtered by a set of object type strings and a list of database ids, and it supplies a separate
 * list for the dashboard.
 */
using Brivitro.App.StewardHub.Models;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.StewardHub.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.Data.MetadataServer.Repositories.StewardHub
{
    public interface IPrimaryKeySuggestionsRepository : ISuggestedObjectRepository<SuggestionsPrimaryKeys>, IRepository<SuggestionsPrimaryKeys>
    {
        Task LoadPrimaryDetailsSuggestionsAsync(CancellationToken cancellationToken);
        Task<IEnumerable<SuggestionsColumns>> GetSuggestionsColumnsAsync(HashSet<string> objectTypes, List<int> databaseIds, CancellationToken cancellationToken);
        Task<int> GetSuggestionsCounterAsync(CancellationToken cancellationToken);
        Task<List<SuggestionsColumns>> GetSuggestionsForDashboardAsync(CancellationToken cancellationToken);
    }
}
