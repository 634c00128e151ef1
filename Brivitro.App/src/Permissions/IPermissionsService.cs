/*
 * Copies one object's permissions to a new object id; both ids are nullable.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.App.Permissions
{
    public interface IPermissionsService
    {
        void DuplicatePermissions(int? objectId, SharedObjectTypeEnum.ObjectType objectType, int? newObjectId);
    }
}
