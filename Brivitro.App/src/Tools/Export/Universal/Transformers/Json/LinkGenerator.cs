using Brivitro.App.Helpers.Enums;
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json
{
    /// <summary>
    /// The ids objects get in the exported documentation: the export label of the object's type
    /// followed by its repository id ("t5" for the table with id 5). Areas and domains take their
    /// class as the label, so ids of different classes never meet.
    /// </summary>
    public static class LinkGenerator
    {
        public static string ToObjectId(SharedObjectTypeEnum.ObjectType objectType, int id)
        {
            var label = (ObjectTypesStrategy.ObjectTypes.ContainsKey(objectType) ? ObjectTypeHelper.GetExportSupport(objectType)?.ExportTypeLabel : null)
                ?? SharedObjectTypeEnum.TypeToString(objectType)?.ToLowerInvariant();
            return $"{label}{id}";
        }

        /// <summary>
        /// A link within the exported documentation to the object's page; null for an object
        /// without a type.
        /// </summary>
        public static string ToId(SharedObjectTypeEnum.ObjectType? objectType, int id)
        {
            return objectType.HasValue ? "#" + ToObjectId(objectType.Value, id) : null;
        }

        public static string ToDocumntationObjectId(int id)
        {
            return ToObjectId(SharedObjectTypeEnum.ObjectType.Database, id);
        }

        public static string ToGlossaryObjectId(int id)
        {
            return ToObjectId(SharedObjectTypeEnum.ObjectType.Glossary, id);
        }

        public static string ToAreaObjectId(int id, SharedDatabaseClassEnum.DatabaseClass databaseClass)
        {
            return $"{SharedDatabaseClassEnum.TypeToString(databaseClass)?.ToLowerInvariant()}{id}";
        }

        public static string ToDomainObjectId(int id, SharedDatabaseClassEnum.DatabaseClass databaseClass)
        {
            return $"{SharedDatabaseClassEnum.TypeToString(databaseClass)?.ToLowerInvariant()}{id}";
        }
    }
}
