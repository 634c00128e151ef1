/*
 * Gives ColumnsProfilingHistory entities their own repository type, adding nothing beyond the base
 * Repository; the constructor only passes the context on.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public sealed class ColumnsProfilingHistoryRepository : Repository<ColumnsProfilingHistory>, IColumnsProfilingHistoryRepository
    {
        public ColumnsProfilingHistoryRepository(RepositoryDbContext context) : base(context)
        {
        }
    }
}
