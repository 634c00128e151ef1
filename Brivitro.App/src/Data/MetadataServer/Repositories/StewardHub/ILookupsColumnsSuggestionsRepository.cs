/*
 * Contract for column-link suggestions on lookups, bound to SuggestionsLookupsColumnLinks through
 * two generic base interfaces. It covers loading the suggestions, counting and listing lookups,
 * and reading the suggested columns of one lookup by its id.
 */
using Brivitro.App.StewardHub.Models;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.StewardHub.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;

namespace Brivitro.App.Data.MetadataServer.Repositories.StewardHub
{
    public interface ILookupsColumnsSuggestionsRepository : ISuggestedObjectRepository<SuggestionsLookupsColumnLinks>, IRepository<SuggestionsLookupsColumnLinks>
    {
        System.Threading.Tasks.Task<IList<ColumnForLinkingSuggestion>> GetSuggestedColumnsByLookupIdAsync(int lookupId, System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task<IEnumerable<LookupForStewardHub>> GetLookupsAsync(System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task<int> GetLookupsWithColumnLinksSuggestionsCounterAsync(System.Threading.CancellationToken cancellationToken);
        /// <summary>
        /// Unlike the other members, this one takes no cancellation token, so callers cannot cancel
        /// the progress query through this interface.
        /// </summary>
        System.Threading.Tasks.Task<IList<int>> GetLookupColumnLinksSuggestionsProgressDataAsync();
        System.Threading.Tasks.Task LoadLookupsColumnLinksSuggestionsAsync(System.Threading.CancellationToken cancellationToken);
    }
}
