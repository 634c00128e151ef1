/*
 * Extension wrappers over the shared object type enum: the TypeToString overloads forward to the
 * shared converter, the nullable one passing its value on without unwrapping it, and two
 * predicates test membership in fixed sets of types.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Helpers.Extensions
{
    public static class ObjectTypeEnumExtensions
    {
        public static string TypeToString(this SharedObjectTypeEnum.ObjectType objectType)
        {
            return SharedObjectTypeEnum.TypeToString(objectType);
        }

        /// <summary>
        /// The type's code; null for no type.
        /// </summary>
        public static string TypeToString(this SharedObjectTypeEnum.ObjectType? objectType)
        {
            // Unlike the class extensions, the nullable value is handed on as it is, so the shared
            // method decides the result for null.
            return SharedObjectTypeEnum.TypeToString(objectType);
        }

        public static bool IsAreaOrDomain(this SharedObjectTypeEnum.ObjectType objectType)
        {
            // Folder and Import give false here, though IsFolder accepts them.
            return objectType == SharedObjectTypeEnum.ObjectType.Area || objectType == SharedObjectTypeEnum.ObjectType.Domain;
        }

        public static bool IsFolder(this SharedObjectTypeEnum.ObjectType objectType)
        {
            // Area and Domain also count as folders, so IsFolder is true whenever IsAreaOrDomain
            // is.
            return objectType is
                SharedObjectTypeEnum.ObjectType.Area or
                SharedObjectTypeEnum.ObjectType.Domain or
                SharedObjectTypeEnum.ObjectType.Folder or
                SharedObjectTypeEnum.ObjectType.Import;
        }
    }
}
