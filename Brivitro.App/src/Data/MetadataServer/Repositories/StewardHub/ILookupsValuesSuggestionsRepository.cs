/*
 * Groups the value-related lookup queries of the steward hub into pairs. For each category, a
 * counter returns an int and a list method returns LookupForStewardHub items. The categories are
 * values for review, columns to import, columns to refresh and values defining. Unlike the
 * suggestion contracts, it extends only the non-generic IRepository.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.StewardHub.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;

namespace Brivitro.App.Data.MetadataServer.Repositories.StewardHub
{
    public interface ILookupsValuesSuggestionsRepository : IRepository
    {
        System.Threading.Tasks.Task<int> GetLookupsWithValuesForReviewCounterAsync(System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task<IEnumerable<LookupForStewardHub>> GetLookupsWithValuesForReviewAsync(System.Threading.CancellationToken cancellationToken);
        /// <summary>
        /// Only the import pair and the refresh pair take dataProfilingIsDisabled, so the caller
        /// supplies that state. IDataProfilingManagerService exposes a bool property with the same
        /// name, DataProfilingIsDisabled.
        /// </summary>
        System.Threading.Tasks.Task<int> GetLookupsWithColumnsToImportCounterAsync(bool dataProfilingIsDisabled, System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task<IEnumerable<LookupForStewardHub>> GetLookupsWithColumnsToImportAsync(bool dataProfilingIsDisabled, System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task<int> GetLookupsWithColumnsToRefreshCounterAsync(bool dataProfilingIsDisabled, System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task<IEnumerable<LookupForStewardHub>> GetLookupsWithColumnsToRefreshAsync(bool dataProfilingIsDisabled, System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task<int> GetLookupsForValuesDefiningCounterAsync(System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task<IEnumerable<LookupForStewardHub>> GetLookupsForValuesDefiningAsync(System.Threading.CancellationToken cancellationToken);
    }
}
