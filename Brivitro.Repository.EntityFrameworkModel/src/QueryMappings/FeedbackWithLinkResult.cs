/*
 * Combines a feedback item and its author with one linked object and that object's parent in a
 * single flat record. It can be used as both IFeedbackWithUser and IFeedbackLink, and most of its
 * properties are mutable.
 */
using System;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings;

public class FeedbackWithLinkResult : IFeedbackWithUser, IFeedbackLink
{
    /// <summary>
    /// Fixed to true for every instance, because it is getter-only, initialized once and has no
    /// setter.
    /// </summary>
    public bool HasPermission { get; } = true;
    public int FeedbackId { get; set; }
    public int? UserId { get; set; }
    public string Login { get; set; }
    public DateTime CreationDate { get; set; }
    public DateTime LastModificationDate { get; set; }
    public string Type { get; set; }
    public string Comment { get; set; }
    public byte? Rating { get; set; }
    public bool? Resolved { get; set; }
    /// <summary>
    /// From here the fields describe the linked object rather than the feedback itself.
    /// </summary>
    public int LinkId { get; set; }
    public string ObjectType { get; set; }
    public int? ObjectId { get; set; }
    public string Schema { get; set; }
    public string Name { get; set; }
    public string Title { get; set; }
    public string Source { get; set; }
    public string Status { get; set; }
    public string Subtype { get; set; }
    public string Path { get; set; }
    /// <summary>
    /// The Parent-prefixed fields repeat the object fields for the linked object's parent.
    /// </summary>
    public string ParentSchema { get; set; }
    public string ParentName { get; set; }
    public string ParentTitle { get; set; }
    public string ParentSource { get; set; }
    public string ParentStatus { get; set; }
    public int? ParentObjectId { get; set; }
    public string Dbms { get; set; }
    public string UserName { get; set; }
    public int? IconId { get; set; }
    public string ParentType { get; set; }
    public string ParentSubtype { get; set; }
    /// <summary>
    /// Getter-only with a default value, so this is always null in this type.
    /// </summary>
    public bool? IsPrimaryKey {get; } = default;
    public int? ContainerId { get; set; }
}
