/*
 * Exposes IgnoredObjects rows through the inherited generic repository and its interface, with no
 * members of its own.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public sealed class IgnoredObjectsRepository : Repository<IgnoredObjects>, IIgnoredObjectsRepository
    {
        public IgnoredObjectsRepository(RepositoryDbContext context) : base(context) { }
    }
}
