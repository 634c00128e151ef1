/*
 * Works over Following records and answers whether a user already follows an object.
 */
using System.Linq;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public sealed class CommunityRepository : Repository<Following>, ICommunityRepository
    {
        public CommunityRepository(RepositoryDbContext context) : base(context)
        {

        }

        /// <summary>
        /// Returns true when some row matches all three values, with userLicenseId compared against
        /// UserId. Any stops at the first match, so duplicate rows give the same answer.
        /// </summary>
        public bool CheckIfAlreadyFollowed(int objectId, string objectType, int userLicenseId)
        {
            return table.Any(x => x.ObjectId == objectId && x.ObjectType == objectType && x.UserId == userLicenseId);
        }
    }

}
