/*
 * Holds a feedback item with its author, type, comment and rating, exposed through
 * IFeedbackWithUser.
 */
using System;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings;

public class FeedbackResult : IFeedbackWithUser
{
    public int FeedbackId { get; set; }
    public int? UserId { get; set; }
    public string Login { get; set; }
    public string UserName { get; set; }
    public DateTime CreationDate { get; set; }
    public DateTime LastModificationDate { get; set; }
    public string Type { get; set; }
    public string Comment { get; set; }
    /// <summary>
    /// A nullable byte, so a missing rating is null and any present value stays within 0 to 255.
    /// </summary>
    public byte? Rating { get; set; }
    /// <summary>
    /// Three-state flag in which null is distinct from false.
    /// </summary>
    public bool? Resolved { get; set; }
    public DateTime LastActivityDate { get; set; }
}
