/*
 * Adds just an optional creation time to the PermissionObject base, with no object id.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Models;

public class CachePermissionsRepositoryFull : PermissionObject
{
    public DateTime? CreationDate { get; set; }
}
