/*
 * Records that a user bookmarked an object, named by type string and id, and when.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Models;

public class Bookmarks 
{
    public int BookmarkId { get; set; }

    public int UserId { get; set; }

    public string ObjectType { get; set; }

    public int ObjectId { get; set; }

    public DateTime CreationDate { get; set; }
}
