using System;
using Brivitro.Shared.Enums;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Common.Objects
{
    /// <summary>
    /// A link of an object to a domain or an area (its parent). Two links are equal when they join
    /// the same object to the same parent.
    /// </summary>
    public class LinkedObject : IInitializable
    {
        public LinkedObject()
        {
        }

        public LinkedObject(int linkedObjectId, string linkedObjectType, int parentId, string parentObjectType)
        {
            LinkedObjectId = linkedObjectId;
            LinkedObjectType = linkedObjectType;
            ParentId = parentId;
            ParentObjectType = parentObjectType;
        }

        /// <summary>
        /// The link of the object to the domain or area picked in its info panel.
        /// </summary>
        public LinkedObject(int linkedObjectId, string linkedObjectType, Interfaces.IDomainsAreasLinkSelectable parent)
            : this(linkedObjectId, linkedObjectType, parent.Id, SharedObjectTypeEnum.TypeToString(parent.ObjectType))
        {
        }

        /// <summary>
        /// The same link of the same object, made for another parent.
        /// </summary>
        public LinkedObject(LinkedObject source, int parentId)
            : this(source.LinkedObjectId, source.LinkedObjectType, parentId, source.ParentObjectType)
        {
            IsImportant = source.IsImportant;
        }

        public int ParentId { get; set; }
        public int LinkedObjectId { get; set; }
        public string LinkedObjectType { get; set; }

        /// <summary>
        /// The linked object's kind read from LinkedObjectType; Unknown when it names no known kind.
        /// </summary>
        public SharedObjectTypeEnum.ObjectType LinkedObjectTypeEnum => SharedObjectTypeEnum.StringToType(LinkedObjectType) ?? SharedObjectTypeEnum.ObjectType.Unknown;
        public bool IsImportant { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
        public string ParentObjectType { get; set; }

        /// <summary>
        /// The parent's kind (domain or area) read from ParentObjectType; Unknown when it names no
        /// known kind.
        /// </summary>
        public SharedObjectTypeEnum.ObjectType ParentObjectTypeEnum => SharedObjectTypeEnum.StringToType(ParentObjectType) ?? SharedObjectTypeEnum.ObjectType.Unknown;

        public override bool Equals(object obj)
        {
            return obj is LinkedObject other
                && ParentId == other.ParentId
                && LinkedObjectId == other.LinkedObjectId
                && LinkedObjectTypeEnum == other.LinkedObjectTypeEnum
                && ParentObjectTypeEnum == other.ParentObjectTypeEnum;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(ParentId, LinkedObjectId, LinkedObjectTypeEnum, ParentObjectTypeEnum);
        }
    }
}
