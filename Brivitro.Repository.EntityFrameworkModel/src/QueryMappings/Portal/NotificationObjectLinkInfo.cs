/*
 * Describes the object a notification points to, with the object's fields and a parallel set for
 * its parent. It is exposed through the same ILinkObjectBase and IFeedbackLink interfaces that the
 * feedback link records use.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

public class NotificationObjectLinkInfo : ILinkObjectBase, IFeedbackLink
{
    public int NotificationId { get; set; }
    /// <summary>
    /// Settable here, unlike the fixed value in FeedbackLinkResult, and it defaults to false unless
    /// the code that fills the object sets it.
    /// </summary>
    public bool HasPermission { get; set; }
    public int? ObjectId { get; set; }
    public string ObjectType { get; set; }
    public string Name { get; set; }
    public string Title { get; set; }
    public string Subtype { get; set; }
    public int? ContainerId { get; set; }
    public int? ParentObjectId { get; set; }
    public string ParentName { get; set; }
    public string ParentTitle { get; set; }
    public string ParentType { get; set; }
    public string ParentSubtype { get; set; }
    public string ParentStatus { get; set; }
    public string ParentSource { get; set; }
    public string Schema { get; set; }
    public string ParentSchema { get; set; }
    public string Status { get; set; }
    public string Source { get; set; }
    public int? IconId { get; set; }
    public string Path { get; set; }
    public int LinkId { get; set; }
    public int FeedbackId { get; set; }

    public string Dbms { get; set; }
    /// <summary>
    /// Settable and nullable, so it stays null if left unset.
    /// </summary>
    public bool? IsPrimaryKey { get; set; }
}
