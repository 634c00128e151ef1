/*
 * Gives HistoryChangesColumns rows the inherited generic repository operations over the shared
 * context and adds nothing of its own beyond the interface.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Data.DataAccess.LocalDatabase.Repositories;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public sealed class HistoryChangesColumnsRepository : Repository<HistoryChangesColumns>, IHistoryChangesColumnsRepository
    {
        public HistoryChangesColumnsRepository(RepositoryDbContext context) : base(context) { }
    }
}
