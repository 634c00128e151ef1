/*
 * Extension form of SharedDatabaseTypeEnum.TypeToString, turning a database type value into its
 * text directly.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Helpers.Extensions
{
    public static class SharedDatabaseTypeEnumExtensions
    {
        public static string TypeToString(this SharedDatabaseTypeEnum.DatabaseType databaseType)
        {
            return SharedDatabaseTypeEnum.TypeToString(databaseType);
        }
    }
}
