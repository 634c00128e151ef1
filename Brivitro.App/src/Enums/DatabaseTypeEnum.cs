using Brivitro.App.DatabasesSupport;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Enums
{
    /// <summary>
    /// What the program asks of a source type beyond the shared enumeration.
    /// </summary>
    public static class DatabaseTypeEnum
    {
        /// <summary>
        /// Whether objects of the source type sit in schemas, as the type's support says; null when
        /// the type has no support.
        /// </summary>
        public static bool? IsSchemaType(SharedDatabaseTypeEnum.DatabaseType? databaseType)
        {
            return DatabaseSupportFactory.GetDatabaseSupport(databaseType, false)?.IsSchemaType;
        }
    }
}
