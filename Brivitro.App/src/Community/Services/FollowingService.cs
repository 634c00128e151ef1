/*
 * Records that the current license follows objects by inserting Following rows through the unit of
 * work and then saving. Both public methods turn the object type into a stored string: containers
 * use their database class string, and other types use the following-specific type string. The
 * single-object path checks the id, the license and the type string, and it skips an object that
 * is already followed. The batch path checks only the license and the type string, and it drops
 * zero ids.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.Data.Base.Tools;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using SharedDatabaseClassEnum = Brivitro.Shared.Enums.SharedDatabaseClassEnum;
using SharedObjectTypeEnum = Brivitro.Shared.Enums.SharedObjectTypeEnum;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Community.Services
{
    public class FollowingService : IFollowingService
    {
        private readonly IUnitOfWork unitOfWork;

        public FollowingService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public void StartFollowingObject(SharedObjectTypeEnum.ObjectType? objectType,
            int? objectId,
            SharedDatabaseClassEnum.DatabaseClass? databaseClass = SharedDatabaseClassEnum.DatabaseClass.Database)
        {
            // The database class argument only matters when objectType is Container.
            string followingObjectType = objectType == SharedObjectTypeEnum.ObjectType.Container
                ? SharedDatabaseClassEnum.TypeToString(databaseClass)
                : SharedObjectTypeEnum.TypeToStringForFollowing(objectType);

            if (!ValidateFollowingData(objectId, followingObjectType))
                return;

            // When this check returns true, the method ends, so a repeat call for the same object
            // and license inserts no second row.
            if (unitOfWork.Community.CheckIfAlreadyFollowed(objectId.Value, followingObjectType, StaticData.CurrentLicenseId))
                return;

            Following following = new Following
            {
                ObjectId = objectId.Value,
                ObjectType = followingObjectType,
                UserId = StaticData.CurrentLicenseId,
                CreatedBy = LoginStrategy.GetUserName(),
                ModifiedBy = LoginStrategy.GetUserName(),
            };

            unitOfWork.Community.Insert(following);
            unitOfWork.Save();
        }

        public void StartFollowingNewObjects(SharedObjectTypeEnum.ObjectType? objectType,
            IEnumerable<int> objectIds,
            SharedDatabaseClassEnum.DatabaseClass? databaseClass = SharedDatabaseClassEnum.DatabaseClass.Database)
        {
            string followingObjectType = objectType == SharedObjectTypeEnum.ObjectType.Container
                ? SharedDatabaseClassEnum.TypeToString(databaseClass)
                : SharedObjectTypeEnum.TypeToStringForFollowing(objectType);

            if (StaticData.CurrentLicenseId <= 0 || string.IsNullOrEmpty(followingObjectType))
                return;

            // Only zero ids are dropped here, while the single-object path rejects any id that is
            // not above zero.
            foreach (int objectId in objectIds.Where(id => id != 0))
            {
                Following following = new Following
                {
                    ObjectId = objectId,
                    ObjectType = followingObjectType,
                    UserId = StaticData.CurrentLicenseId,
                    CreatedBy = LoginStrategy.GetUserName(),
                    ModifiedBy = LoginStrategy.GetUserName(),
                };

                unitOfWork.Community.Insert(following);
            }

            // One Save after the loop stores all inserted rows together. It still runs when
            // filtering leaves no ids.
            unitOfWork.Save();
        }

        /// <summary>
        /// Returns true only when the id is present and positive, a license is set, and the type
        /// string is non-empty. For example, objectId 0 or an empty type string returns false.
        /// </summary>
        private static bool ValidateFollowingData(int? objectId, string objectType)
        {
            return objectId != null 
                && objectId.Value > 0 
                && StaticData.CurrentLicenseId > 0 
                && !string.IsNullOrEmpty(objectType);
        }
    }
}
