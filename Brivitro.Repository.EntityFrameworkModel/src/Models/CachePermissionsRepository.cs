/*
 * Holds only a user id and an optional creation time, with no object id.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Models;

public class CachePermissionsRepository 
{
    public int UserId { get; set; }

    public DateTime? CreationDate { get; set; }
}
