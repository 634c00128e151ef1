/*
 * Repository for ERD link entities over the shared database context; it adds no members beyond
 * passing the context to the generic base.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories;

public sealed class ErdLinkRepository : Repository<ErdLinks>, IErdLinkRepository
{
    public ErdLinkRepository(RepositoryDbContext context) : base(context)
    {
    }
}
