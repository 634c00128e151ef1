using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Version = Brivitro.Repository.EntityFrameworkModel.Models.Version;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    /// <summary>
    /// Repository for the repository version rows; it has only the generic repository operations.
    /// </summary>
    public interface IVersionRepository : IRepository<Version>
    {
    }
}
