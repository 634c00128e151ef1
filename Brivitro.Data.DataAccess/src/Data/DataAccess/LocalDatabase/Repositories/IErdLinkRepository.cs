using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    /// <summary>
    /// Repository for links between ERD nodes; it has only the generic repository operations.
    /// </summary>
    public interface IErdLinkRepository : IRepository<ErdLinks>
    {
    }
}
