/*
 * Extends PermissionsObjectFullModel with only an optional creation time.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Models;

public class CachePermissionsDatabasesFull : PermissionsObjectFullModel
{
    public DateTime? CreationDate { get; set; }
}
