/*
 * Two fixed schema-group display names, kept as shared constants.
 */
namespace Brivitro.Helpers.Consts
{
    public static class ImportConsts
    {
        public const string SERVER_TYPES_SCHEMA_NAME = "Server level types";
        public const string FUTURE_SCHEMAS_NAME = "Future schemas";
    }
}
