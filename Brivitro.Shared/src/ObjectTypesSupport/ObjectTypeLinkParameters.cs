using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport
{
    /// <summary>
    /// What a link to an object in the web portal points at: the object, its container and,
    /// optionally, a tab of the object and whether the AI description dialog opens.
    /// </summary>
    public class ObjectTypeLinkParameters
    {
        public int? ObjectId { get; set; }
        /// <summary>
        /// The object's name as shown to the user (its title, else its name).
        /// </summary>
        public string ObjectName { get; set; }
        public SharedObjectTypeEnum.ObjectType? ObjectType { get; set; }
        public int? ContainerId { get; set; }
        public SharedDatabaseClassEnum.DatabaseClass? DatabaseClass { get; set; }
        public SharedObjectTypeEnum.ObjectType? ParentObjectType { get; set; }
        public string ChildTab { get; set; }
        /// <summary>
        /// For a link to a list of a container's objects: the kind of objects listed.
        /// </summary>
        public SharedObjectTypeEnum.ObjectType? SummaryObjectsType { get; set; }
        public bool ShowAiDescriptionModal { get; set; }
    }
}
