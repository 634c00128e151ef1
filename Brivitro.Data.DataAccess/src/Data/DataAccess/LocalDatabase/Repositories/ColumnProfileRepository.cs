/*
 * Reads the stored profiles for a single column and returns them as ColumnProfileObject instances.
 * AutoMapper's ProjectTo turns the mapping into a Select on the query, so the conversion happens
 * inside the database query rather than after whole entities are loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.DataProfiling;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public sealed class ColumnProfileRepository : Repository<ColumnProfile>, IColumnProfileRepository
    {
        private IMapper mapper;

        public ColumnProfileRepository(RepositoryDbContext context, IMapper mapper) : base(context)
        {
            this.mapper = mapper;
        }

        /// <summary>
        /// Keeps the base repository's rows whose ColumnId appears in the given ids; an empty
        /// sequence yields no rows.
        /// </summary>
        private IQueryable<ColumnProfile> GetColumnProfiles(IEnumerable<int> columnsIds)
        {
            return table.Where(columnProfile => columnsIds.Contains(columnProfile.ColumnId));
        }

        public List<ColumnProfileObject> GetColumnProfileObjects(int columnId)
        {
            List<ColumnProfileObject> result = new List<ColumnProfileObject>();
            // The single id is wrapped in a one-element array to reuse the multi-id filter;
            // AddRange enumerates the projected query, which is when it runs.
            result.AddRange(this.GetColumnProfiles(new[] { columnId }).ProjectTo<ColumnProfileObject>(mapper.ConfigurationProvider));

            return result;
        }
    }
}
