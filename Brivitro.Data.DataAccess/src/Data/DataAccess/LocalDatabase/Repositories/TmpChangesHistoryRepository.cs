/*
 * Repository for TmpChangesHistory rows that reads, for one database and one update, the entries
 * that carry a RowId and returns them as ChangesHistory objects.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;
using System.Linq;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public sealed class TmpChangesHistoryRepository : Repository<TmpChangesHistory>, ITmpChangesHistoryRepository
    {
        private IMapper mapper;

        public TmpChangesHistoryRepository(RepositoryDbContext context, IMapper mapper) : base(context)
        {
            this.mapper = mapper;
        }

        public List<ChangesHistory> SelectTmpChangesHistory(int databaseId, int updateId)
        {
            var tmpChangesHistory = new List<ChangesHistory>();
            // The filter and the AutoMapper projection run as a single SQL query; rows whose RowId
            // is null are left out.
            tmpChangesHistory.AddRange(table.Where(tmpChangesHistory => tmpChangesHistory.UpdateId == updateId
                                                                   && tmpChangesHistory.DatabaseId == databaseId
                                                                   && tmpChangesHistory.RowId != null).ProjectTo<ChangesHistory >(mapper.ConfigurationProvider));
            return tmpChangesHistory;
        }
    }
}
