using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    /// <summary>
    /// Repository for the history of column changes; it has only the generic repository operations.
    /// </summary>
    public interface IHistoryChangesColumnsRepository : IRepository<HistoryChangesColumns>
    {
    }
}
