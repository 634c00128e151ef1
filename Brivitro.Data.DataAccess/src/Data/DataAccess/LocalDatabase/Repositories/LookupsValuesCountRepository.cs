/*
 * Exposes LookupsValuesCount rows through the inherited generic repository and its interface, with
 * nothing added here.
 */
using Brivitro.Data.Base.Tools;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public sealed class LookupsValuesCountRepository : Repository<LookupsValuesCount>, ILookupsValuesCountRepository
    {
        public LookupsValuesCountRepository(RepositoryDbContext context) : base(context) { }
    }
}
