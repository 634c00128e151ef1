/*
 * Contract for glossary term suggestions, bound to SuggestionsGlossaryTerms through two generic
 * base interfaces. It loads suggestions, lists them as TermSuggestion items and counts them. It
 * finds candidate columns for a term by its name rather than an id, and only the progress query
 * lacks a cancellation token.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.StewardHub.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivitro.App.Data.MetadataServer.Repositories.StewardHub
{
    public interface ITermSuggestionsRepository : ISuggestedObjectRepository<SuggestionsGlossaryTerms>, IRepository<SuggestionsGlossaryTerms>
    {
        Task<IEnumerable<TermSuggestion>> GetTermSuggestionsAsync(System.Threading.CancellationToken cancellationToken);
        Task<IEnumerable<ColumnForLinkingSuggestion>> GetColumnsByTermNameAsync(string termName, System.Threading.CancellationToken cancellationToken);
        Task<int> GetSuggestedTermsCounterAsync(System.Threading.CancellationToken cancellationToken);
        Task<IList<int>> GetTermSuggestionsProgressDataAsync();
        Task LoadGlossaryTermSuggestionsAsync(System.Threading.CancellationToken cancellationToken);
    }
}
