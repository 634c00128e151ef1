/*
 * Paths relative to the v2 API prefix. Those containing {0} need a value filled in, as with
 * string.Format(Entity, id), before GetEndpointUri appends them.
 */
namespace Brivitro.ApacheAtlasCatalog.StaticData
{
    internal static class Endpoints
    {
        public static string Glossary => "glossary";

        public static string Term => "glossary/term/{0}";

        public static string TermAssignedEntities => "glossary/terms/{0}/assignedEntities";

        public static string Entities => "search/quick";

        public static string Entity => "entity/guid/{0}";

        public static string Types => "types/typedefs";
    }
}
