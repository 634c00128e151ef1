using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    /// <summary>
    /// Repository for user sessions; it has only the generic repository operations.
    /// </summary>
    public interface ISessionsRepository : IRepository<Sessions>
    {
    }
}
