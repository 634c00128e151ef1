/*
 * Extension methods forwarding a database class value to the static helpers of
 * SharedDatabaseClassEnum for its text code and its object type. The nullable overload returns
 * null when no value is given, without calling the helper.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Helpers.Extensions
{
    public static class DatabaseClassEnumExtensions

    {
        public static string ClassToString(this SharedDatabaseClassEnum.DatabaseClass containerClass)
        {
            return SharedDatabaseClassEnum.TypeToString(containerClass);
        }
        /// <summary>
        /// The class's code; null for no class.
        /// </summary>
        public static string ClassToString(this SharedDatabaseClassEnum.DatabaseClass? containerClass)
        {
            return containerClass.HasValue ? SharedDatabaseClassEnum.TypeToString(containerClass.Value) : null;
        }
        /// <summary>
        /// Passes on the shared helper's result, which may be null as the return type is nullable.
        /// </summary>
        public static SharedObjectTypeEnum.ObjectType? ClassToType(this SharedDatabaseClassEnum.DatabaseClass containerClass)
        {
            return SharedDatabaseClassEnum.GetDatabaseClassObjectType(containerClass);
        }
    }
}
