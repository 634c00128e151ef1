/*
 * Describes one link between a feedback item and an object. It holds the object's own fields and a
 * parallel set for its parent, and is exposed through ILinkObjectBase and IFeedbackLink.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings;

public class FeedbackLinkResult : ILinkObjectBase, IFeedbackLink
{
    /// <summary>
    /// Getter-only with an initializer, so every instance reports true and nothing can assign a
    /// different value later.
    /// </summary>
    public bool HasPermission { get; } = true;
    public int FeedbackId { get; set; }
    public int LinkId { get; set; }
    public string ObjectType { get; set; }
    public int? ObjectId { get; set; }
    public int? ContainerId { get; set; }
    public string Schema { get; set; }
    public string Name { get; set; }
    public string Title { get; set; }
    public string Source { get; set; }
    public string Status { get; set; }
    public string Subtype { get; set; }
    public string Path { get; set; }

    public string ParentSchema { get; set; }
    public string ParentName { get; set; }
    public string ParentTitle { get; set; }
    public string ParentSource { get; set; }
    public string ParentStatus { get; set; }
    public int? ParentObjectId { get; set; }
    public string Dbms { get; set; }
    public int? IconId { get; set; }
    public string ParentType { get; set; }
    public string ParentSubtype { get; set; }
    /// <summary>
    /// Getter-only with a default value, so this is always null in this type.
    /// </summary>
    public bool? IsPrimaryKey { get; } = default;
}
