/*
 * Holds one notification for a notified user, with an optional initiator, a text, a group, an
 * optional linked object and a Show flag.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.NotificationQueryMappings;

public class NotificationQueryModel
{
    public int NotificationId { get; set; }
    /// <summary>
    /// Nullable, so a notification can exist with no initiating user.
    /// </summary>
    public int? InitiatorUserId { get; set; }
    public int NotifiedUserId { get; set; }
    public int NotificationTextId { get; set; }
    public string Text { get; set; }
    public string NotificationGroup { get; set; }
    public int? ObjectId { get; set; }
    public string ObjectType { get; set; }
    public bool Show { get; set; }
    public DateTime LastModificationDate { get; set; }
}
