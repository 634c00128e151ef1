/*
 * User id and object id pair with an optional creation time.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Models;

public class CachePermissionsDomains 
{
    public int UserId { get; set; }

    public int ObjectId { get; set; }

    public DateTime? CreationDate { get; set; }
}
