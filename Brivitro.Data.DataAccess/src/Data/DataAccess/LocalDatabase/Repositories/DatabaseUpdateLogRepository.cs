/*
 * Binds the DatabaseUpdateLog entity set to the generic base repository over the given
 * RepositoryDbContext, adding no members of its own.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories;

public sealed class DatabaseUpdateLogRepository : Repository<DatabaseUpdateLog>, IDatabaseUpdateLogRepository
{
    public DatabaseUpdateLogRepository(RepositoryDbContext context)
        : base(context)
    {
    }
}
