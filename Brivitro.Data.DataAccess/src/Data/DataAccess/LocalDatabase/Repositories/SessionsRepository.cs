/*
 * Exposes Sessions records through the base Repository's shared data access over the injected
 * context, adding nothing of its own.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public sealed class SessionsRepository : Base.Repository<Sessions>, ISessionsRepository
    {
        public SessionsRepository(RepositoryDbContext context) : base(context)
        {}
    }
}
