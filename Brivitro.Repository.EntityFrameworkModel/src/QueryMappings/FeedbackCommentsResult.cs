/*
 * Flat record of one comment on a feedback item, with the commenting user's id, login and name,
 * two timestamps and an action label.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings;

using System;

public class FeedbackCommentsResult
{
    public int CommentId { get; set; }
    public int FeedbackId { get; set; }
    public int UserId { get; set; }
    public DateTime CreationDate { get; set; }
    public DateTime LastModificationDate { get; set; }
    public string Comment { get; set; }
    public string Login { get; set; }
    public string Action { get; set; }
    public string Name { get; set; }
}
