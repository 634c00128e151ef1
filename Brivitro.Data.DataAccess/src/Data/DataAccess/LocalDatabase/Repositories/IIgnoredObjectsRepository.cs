using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    /// <summary>
    /// Repository for objects excluded from import; it has only the generic repository operations.
    /// </summary>
    public interface IIgnoredObjectsRepository : IRepository<IgnoredObjects>
    {
    }
}
