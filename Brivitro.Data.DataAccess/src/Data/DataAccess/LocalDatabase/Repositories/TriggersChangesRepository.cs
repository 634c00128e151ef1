/*
 * Repository for TriggersChanges rows with no members of its own; every operation comes from the
 * generic base class.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public sealed class TriggersChangesRepository : Repository<TriggersChanges>, ITriggersChangesRepository
    {
        public TriggersChangesRepository(RepositoryDbContext context) : base(context)
        {
        }
    }
}
