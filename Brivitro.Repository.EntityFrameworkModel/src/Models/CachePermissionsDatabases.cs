/*
 * Pairs a user id with an object id, stamped with an optional creation time.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Models;

public class CachePermissionsDatabases
{
    public int UserId { get; set; }

    public int ObjectId { get; set; }

    public DateTime? CreationDate { get; set; }
}
