using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    /// <summary>
    /// Repository for the log of database updates (imports); it has only the generic repository operations.
    /// </summary>
    public interface IDatabaseUpdateLogRepository : IRepository<DatabaseUpdateLog>
    {
    }
}
