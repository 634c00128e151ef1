/*
 * Repository for Version rows with no members of its own; all access goes through the generic base
 * operations.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Version = Brivitro.Repository.EntityFrameworkModel.Models.Version;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public sealed class VersionRepository : Repository<Version>, IVersionRepository
    {
        public VersionRepository(RepositoryDbContext context) : base(context)
        {
        }
    }
}
