/*
 * Gathers the steward hub repositories behind one entry point: each of the nine properties exposes
 * one specialised suggestion or check repository. The only method of its own returns the last
 * reload date as a nullable DateTime, so callers must handle a missing value.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.Data.MetadataServer.Repositories.StewardHub
{
    public interface IStewardHubRepository : IRepository
    {
        ILookupSuggestionsRepository LookupSuggestions { get; }
        ILookupsColumnsSuggestionsRepository LookupsColumnsSuggestions { get; }
        ILookupsValuesSuggestionsRepository LookupsValuesSuggestions { get; }
        ITermSuggestionsRepository TermSuggestions { get; }
        ILookupsTermsSuggestionsRepository LookupsTermsSuggestions { get; }
        INotLinkedToDomainsAreasRepository NotLinkedToDomainsAreas { get; }
        IPrimaryKeysRepository PrimaryKeys { get; }
        INotAssignedToCFRepository NotAssignedToCF { get; }
        IPrimaryKeySuggestionsRepository PrimaryKeySuggestionsRepository { get; }
        Task<DateTime?> GetLastReloadDateAsync(CancellationToken cancellationToken);
    }
}
