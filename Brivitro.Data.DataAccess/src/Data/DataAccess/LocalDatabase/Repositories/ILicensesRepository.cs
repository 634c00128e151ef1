using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    /// <summary>
    /// Repository for user accounts and their licences; it has only the generic repository operations.
    /// </summary>
    public interface ILicensesRepository : IRepository<Licenses>
    {
    }
}
