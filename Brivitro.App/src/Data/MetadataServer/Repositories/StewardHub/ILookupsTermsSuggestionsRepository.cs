/*
 * Contract for term-link suggestions on lookups, bound to SuggestionsLookupsTermLinks through two
 * generic base interfaces. It mirrors the column-link contract with terms in place of columns:
 * load, count, list lookups with suggestions, and fetch the suggested terms for one lookup id.
 */
using Brivitro.App.StewardHub.Models;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.StewardHub.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivitro.App.Data.MetadataServer.Repositories.StewardHub
{
    public interface ILookupsTermsSuggestionsRepository : ISuggestedObjectRepository<SuggestionsLookupsTermLinks>, IRepository<SuggestionsLookupsTermLinks>
    {
        Task<IList<TermForLinkingSuggestion>> GetSuggestedTermsByLookupIdAsync(int lookupId, System.Threading.CancellationToken cancellationToken);
        Task<IList<LookupWithTermLinksSuggestionsForStewardHub>> GetLookupsWithTermsSuggestionsAsync(System.Threading.CancellationToken cancellationToken);
        Task<int> GetLookupsWithTermLinksSuggestionsCounterAsync(System.Threading.CancellationToken cancellationToken);
        /// <summary>
        /// This is the only member here without a cancellation token.
        /// </summary>
        Task<IList<int>> GetLookupTermLinksSuggestionsProgressDataAsync();
        Task LoadLookupsTermLinkDetailsSuggestionsAsync(System.Threading.CancellationToken cancellationToken);
    }
}
