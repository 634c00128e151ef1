using System;
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport;

namespace Brivitro.Model.Data.OtherObjects
{
    /// <summary>
    /// What identifies a navigation node: the object, its container and the linkable container
    /// (area or domain) it is shown in. Folders carry no id; they are told apart by the kind of
    /// objects they hold and CustomInfo.
    /// </summary>
    public class NodeData
    {
        public static NodeDataFactory Factory { get; } = new NodeDataFactory();

        public int? Id { get; set; }
        public SharedObjectTypeEnum.ObjectType Type { get; set; }
        public SharedDatabaseClassEnum.DatabaseClass? Class { get; set; }
        public int? LinkableContainerId { get; set; }
        public SharedObjectTypeEnum.ObjectType? LinkableContainerType { get; set; }
        public SharedDatabaseClassEnum.DatabaseClass? LinkableContainerClass { get; set; }
        public int? ContainerId { get; set; }
        public SharedObjectTypeEnum.ObjectType? ContainerType { get; set; }
        public SharedDatabaseClassEnum.DatabaseClass? ContainerClass { get; set; }
        public SharedObjectTypeEnum.ObjectType? ContainedObjectsObjectType { get; set; }
        /// <summary>
        /// Extra data for the node's image or folder (database type, term type title ...).
        /// </summary>
        public object CustomInfo { get; set; }
        /// <summary>
        /// Parent object of the same kind (e.g. the parent term); null when none.
        /// </summary>
        public int? ParentObjectId { get; set; }

        public bool IsFolder => ObjectTypeSupportFactoryShared.GetObjectTypeSupportShared(Type).IsFolder;
        public bool IsContainer => ObjectTypeSupportFactoryShared.GetObjectTypeSupportShared(Type).IsContainer;
        public bool IsLinkableContainer => SharedObjectTypeEnum.IsLinkableContainer(Type);
        /// <summary>
        /// A linkable container counts as being in one, like in the navigation tree.
        /// </summary>
        public bool IsInLinkableContainer => IsLinkableContainer || LinkableContainerId.HasValue;

        public NodeData()
        {
        }

        public NodeData(int? id, SharedObjectTypeEnum.ObjectType type, SharedDatabaseClassEnum.DatabaseClass? @class,
            int? linkableContainerId, SharedObjectTypeEnum.ObjectType? linkableContainerType,
            SharedDatabaseClassEnum.DatabaseClass? linkableContainerClass, int? containerId,
            SharedObjectTypeEnum.ObjectType? containerType, SharedDatabaseClassEnum.DatabaseClass? containerClass,
            SharedObjectTypeEnum.ObjectType? containedObjectsObjectType, object customInfo)
        {
            Id = id;
            Type = type;
            Class = @class;
            LinkableContainerId = linkableContainerId;
            LinkableContainerType = linkableContainerType;
            LinkableContainerClass = linkableContainerClass;
            ContainerId = containerId;
            ContainerType = containerType;
            ContainerClass = containerClass;
            ContainedObjectsObjectType = containedObjectsObjectType;
            CustomInfo = customInfo;
        }

        public override bool Equals(object obj)
        {
            return obj is NodeData other
                && Id == other.Id
                && Type == other.Type
                && Class == other.Class
                && ContainerId == other.ContainerId
                && LinkableContainerId == other.LinkableContainerId
                && ContainedObjectsObjectType == other.ContainedObjectsObjectType
                && Equals(CustomInfo, other.CustomInfo);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Id, Type, Class, ContainerId, LinkableContainerId, ContainedObjectsObjectType);
        }
    }
}
