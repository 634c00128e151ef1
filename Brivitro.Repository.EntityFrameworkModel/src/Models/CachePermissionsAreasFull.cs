/*
 * Adds an object id and an optional creation time to the PermissionObject base.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Models;

public class CachePermissionsAreasFull : PermissionObject
{
    public int ObjectId { get; set; }

    public DateTime? CreationDate { get; set; }
}
