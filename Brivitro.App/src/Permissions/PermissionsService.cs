using System.Linq;
using Brivitro.App.Data.MetadataServer;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Permissions
{
    /// <summary>
    /// Permission rows of documented objects; a row names its object by type and id.
    /// </summary>
    public class PermissionsService : IPermissionsService
    {
        private readonly IUnitOfWork unitOfWork;

        public PermissionsService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Gives the new object a copy of every permission row of the copied one. Nothing is done
        /// when either id is missing.
        /// </summary>
        public void DuplicatePermissions(int? objectId, SharedObjectTypeEnum.ObjectType objectType, int? newObjectId)
        {
            if (!objectId.HasValue || !newObjectId.HasValue)
            {
                return;
            }

            var copies = unitOfWork.Permissions.GetByDatabaseIdAndObjectType(objectId.Value, objectType)
                .Select(permission => new Brivitro.Repository.EntityFrameworkModel.Models.Permissions
                {
                    UserType = permission.UserType,
                    UserId = permission.UserId,
                    UserGroupId = permission.UserGroupId,
                    ObjectType = permission.ObjectType,
                    DatabaseId = newObjectId.Value,
                    RoleId = permission.RoleId,
                    SourceId = permission.SourceId
                })
                .ToList();
            if (copies.Count == 0)
            {
                return;
            }

            unitOfWork.Permissions.InsertRange(copies);
            unitOfWork.Save();
        }
    }
}
