using Brivitro.Shared.Enums;

namespace Brivitro.App.Documentation
{
    /// <summary>
    /// One entry of the export's object type tree: an object type (or a part of the export that is
    /// not an object type) under the type directly above it and under the top-level type it
    /// belongs to, e.g. the keys (Key) of tables (Table), or the script (Sql) of triggers
    /// (Trigger) of tables (Table).
    /// </summary>
    public class ObjectTypeHierarchy
    {
        /// <param name="objectType">The type of the entry.</param>
        /// <param name="directParentObjectType">The type directly above it; null for a top-level entry.</param>
        /// <param name="parentObjectType">The top-level type it belongs to; the direct parent when omitted.</param>
        public ObjectTypeHierarchy(SharedObjectTypeEnum.ObjectType objectType, SharedObjectTypeEnum.ObjectType? directParentObjectType = null,
            SharedObjectTypeEnum.ObjectType? parentObjectType = null)
        {
            ObjectType = objectType;
            DirectParentObjectType = directParentObjectType;
            ParentObjectType = parentObjectType ?? directParentObjectType;
        }

        public ObjectTypeHierarchy(CustomExcludedTypeEnum.CustomExcludedType customExcludedType)
        {
            CustomExcludedType = customExcludedType;
        }

        public SharedObjectTypeEnum.ObjectType? ObjectType { get; }

        public SharedObjectTypeEnum.ObjectType? DirectParentObjectType { get; }

        /// <summary>
        /// The top-level type the entry belongs to; null for a top-level entry.
        /// </summary>
        public SharedObjectTypeEnum.ObjectType? ParentObjectType { get; }

        public CustomExcludedTypeEnum.CustomExcludedType? CustomExcludedType { get; }

        /// <summary>
        /// A top-level entry of the given type.
        /// </summary>
        public bool IsType(SharedObjectTypeEnum.ObjectType objectType)
        {
            return ObjectType == objectType && DirectParentObjectType == null;
        }

        /// <summary>
        /// An entry of the given type directly under the given type.
        /// </summary>
        public bool IsType(SharedObjectTypeEnum.ObjectType directParentObjectType, SharedObjectTypeEnum.ObjectType objectType)
        {
            return ObjectType == objectType && DirectParentObjectType == directParentObjectType;
        }

        public bool IsType(CustomExcludedTypeEnum.CustomExcludedType customExcludedType)
        {
            return CustomExcludedType == customExcludedType;
        }
    }
}
