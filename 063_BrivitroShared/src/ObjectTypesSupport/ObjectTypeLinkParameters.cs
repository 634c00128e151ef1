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
        public SharedObjectTypeEnum.ObjectType? ObjectType { get; set; }
        public int? ContainerId { get; set; }
        public SharedDatabaseClassEnum.DatabaseClass? DatabaseClass { get; set; }
        public SharedObjectTypeEnum.ObjectType? ParentObjectType { get; set; }
        public string ChildTab { get; set; }
        public bool ShowAiDescriptionModal { get; set; }
    }
}
