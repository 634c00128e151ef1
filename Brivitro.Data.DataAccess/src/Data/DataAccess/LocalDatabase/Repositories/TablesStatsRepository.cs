/*
 * Reads statistics rows for one table and maps the newest one into a row-count data object, using
 * AutoMapper's projection inside the query.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Linq;
using AutoMapper;
using AutoMapper.QueryableExtensions;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public sealed class TablesStatsRepository : Base.Repository<TablesStats>, ITablesStatsRepository
    {
        private readonly IMapper mapper;

        public TablesStatsRepository(RepositoryDbContext context, IMapper mapper) : base(context)
        {
            this.mapper = mapper;
        }

        /// <summary>
        /// The query is deferred, so nothing runs until the caller enumerates it or adds further
        /// operators.
        /// </summary>
        public IQueryable<TablesStats> GetTableStats(int tableId)
            => table.Where(tablesStats => tablesStats.TableId == tableId);

        /// <summary>
        /// Rows are sorted by StatsDatetime from newest to oldest and the first is taken, so the
        /// latest snapshot wins. ProjectTo puts the mapping into the query itself, and the method
        /// returns null when the table has no stats.
        /// </summary>
        public Model.Data.DataProfiling.TableStatsRowCountDataObject GetNewestTableStatsData(int tableId)
            => GetTableStats(tableId)
            .OrderByDescending(tablesStats => tablesStats.StatsDatetime)
            .ProjectTo<Model.Data.DataProfiling.TableStatsRowCountDataObject>(mapper.ConfigurationProvider)
            .FirstOrDefault();
    }
}
