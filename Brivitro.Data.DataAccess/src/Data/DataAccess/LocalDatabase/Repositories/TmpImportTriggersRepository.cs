/*
 * Repository for TmpImportTriggers rows that adds no members of its own and uses only the generic
 * base operations.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public sealed class TmpImportTriggersRepository : Repository<TmpImportTriggers>, ITmpImportTriggersRepository
    {
        public TmpImportTriggersRepository(RepositoryDbContext context) : base(context)
        {
        }
    }
}
