/*
 * Reads the stored where-filter for a table's statistics from the TablesStats set.
 */
using System.Linq;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
namespace Brivitro.App.Data.MetadataServer.Repositories
{
    public sealed class TableStatsDB : Repository<TablesStats>, ITableStatsDB
    {
        public TableStatsDB(RepositoryDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Among rows that match both tableId and statsSource, takes the one with the highest
        /// TableStatId, and returns null when no row matches.
        /// </summary>
        public string SelectStatsWhereFilter(int tableId, string statsSource)
        {
            return Query()
                .OrderByDescending(x => x.TableStatId)
                .Where(table => table.TableId == tableId && table.StatsSource == statsSource)
                .Select(x => x.StatsWhereFilter)
                .FirstOrDefault();
        }
    }
}
