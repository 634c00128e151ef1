/*
 * Repository contract for Following with one check that returns a bool for an object, its type and
 * a user license id.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public interface ICommunityRepository : IRepository<Following>
    {
        bool CheckIfAlreadyFollowed(int objectId, string objectType, int userLicenseId);
    }
}
