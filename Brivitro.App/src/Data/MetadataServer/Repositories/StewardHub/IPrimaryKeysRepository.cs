/*
 * Covers tables that lack a primary key: a count, a grouped summary reusing
 * ObjectsLinkedToDomainAreaSummaryRow, and a query for tables that have columns but no primary
 * key, filtered by object types and database ids. InsertPrimaryKeysAsync returns a list of
 * UniqueConstraints, which can be handed to InsertUniqueKeysColumnsAsync along with the rows.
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
    public interface IPrimaryKeysRepository : IRepository
    {
        Task<int> GetCounterAsync(System.Threading.CancellationToken cancellationToken);
        Task<List<ObjectsLinkedToDomainAreaSummaryRow>> GetMissingPrimaryKeyGroupedAsync(System.Threading.CancellationToken cancellationToken);
        Task<IEnumerable<PrimaryKeyBaseObjectWithLink>> GetTablesWithColumnsAndWithoutPrimaryKeyAsync(HashSet<string> objectTypes, List<int> databaseIds, CancellationToken cancellationToken);
        Task<List<UniqueConstraints>> InsertPrimaryKeysAsync(List<TableSuggestionRow> tableSuggestionRow, CancellationToken cancellationToken);
        Task InsertUniqueKeysColumnsAsync(List<TableSuggestionRow> tableSuggestionRows, List<UniqueConstraints> uniqueConstraints, CancellationToken cancellationToken);
    }
}
