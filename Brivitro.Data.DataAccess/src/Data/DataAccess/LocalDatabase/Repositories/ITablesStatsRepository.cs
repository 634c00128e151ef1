/*
 * Declares the repository for TablesStats rows, queried per table id.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.DataProfiling;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Linq;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public interface ITablesStatsRepository : IRepository<TablesStats>
    {
        /// <summary>
        /// This returns an IQueryable, so any filtering the caller composes on top runs only when
        /// the query is enumerated.
        /// </summary>
        IQueryable<TablesStats> GetTableStats(int tableId);
        TableStatsRowCountDataObject GetNewestTableStatsData(int tableId);
    }
}
