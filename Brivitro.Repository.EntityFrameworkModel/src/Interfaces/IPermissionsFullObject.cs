/*
 * Extends IPermissionsFull with a settable integer ObjectId.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Interfaces
{
    public interface IPermissionsFullObject : IPermissionsFull
    {
        public int ObjectId { get; set; }
    }
}
