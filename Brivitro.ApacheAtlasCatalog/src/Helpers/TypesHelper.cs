/*
 * Turns deserialized Atlas entity type definitions into EntityTypeModel entries for one service
 * type, and holds the system type names that entity listings leave out. Each model's attribute
 * names gather the type's own elements plus those of its supertypes, which are looked up by name
 * in the same definition list and walked recursively. Its relationship attributes reduce each
 * relationship type name to the text inside its first angle brackets. GetAttribute reads one
 * property of a JObject as text.
 */
using Brivitro.ApacheAtlasCatalog.Models.TypeModels.ModelsForDeserialization;
using Brivitro.ApacheAtlasCatalog.Models.TypeModels;
using Newtonsoft.Json.Linq;
using System.Text.RegularExpressions;

namespace Brivitro.ApacheAtlasCatalog.Helpers
{
    internal static class TypesHelper
    {
        public const string PROCESS_SUPER_TYPE = "Process";
        public const string PROCESS_EXECUTION_SUPER_TYPE = "ProcessExecution";
        /// <summary>
        /// Names are held in lower case, and IsTypeInvalid lowercases its input before comparing,
        /// so the match ignores case.
        /// </summary>
        public static readonly List<string> invalidTypesList = new()
        {
            "__atlasauditentry", "__atlasmetricsstat", "__atlasuserprofile", "__atlasusersavedsearch"
        };

        public static List<EntityTypeModel> GetEntityTypeModel(List<EntityDefinition>? entityDefinitions, string serviceType)
        {
            // The capacity is only a size hint; a null input still returns an empty list.
            List<EntityTypeModel> result = new(entityDefinitions?.Count() ?? 0);

            if (entityDefinitions == null)
            {
                return result;
            }

            foreach (var entity in entityDefinitions)
            {
                // ServiceType is compared ignoring case, so "HIVE" matches "hive". A blank or
                // missing ServiceType is kept only when serviceType is exactly "Unnamed", compared
                // case-sensitively.
                if (string.Equals(entity.ServiceType, serviceType, StringComparison.InvariantCultureIgnoreCase) ||
                    (string.IsNullOrWhiteSpace(entity.ServiceType) && serviceType == "Unnamed"))
                {

                    // A relationship type name without angle brackets still adds an entry, as an
                    // empty string.
                    EntityTypeModel entityModel = new()
                    {
                        TypeGuid = entity.Guid,
                        Name = entity.Name,
                        ServiceType = entity.ServiceType,
                        Attributes = GetAttributesList(entity, entityDefinitions),
                        RelationshipAttributes = entity.RelationshipAttributeDefinitions?.Select(rel => GetRelationshipDef(rel.TypeName)).ToList() ?? new()
                    };
                    result.Add(entityModel);
                }
            }

            return result;
        }

        /// <summary>
        /// Adds the type's own element names first, then each supertype's full list in SuperTypes
        /// order, recursively. Names are not deduplicated, and a supertype missing from
        /// entityDefinitions adds nothing. For example, type B with element "x" and supertype A
        /// with element "y" gives ["x","y"].
        /// </summary>
        private static List<string> GetAttributesList(EntityDefinition targetEntity, List<EntityDefinition>? entityDefinitions)
        {
            List<string> attributes = new();
            attributes.AddRange(targetEntity.ElementDefinitions.Select(attr => attr.Name));

            if (targetEntity.SuperTypes != null && targetEntity.SuperTypes.Any())
            {
                foreach (var superType in targetEntity.SuperTypes)
                {
                    var superTypeEntity = entityDefinitions?.FirstOrDefault(def => superType == def.Name);
                    if (superTypeEntity != null)
                    {
                        attributes.AddRange(GetAttributesList(superTypeEntity, entityDefinitions));
                    }
                }
            }

            return attributes;
        }

        /// <summary>
        /// Returns the text between the first '&lt;' and the next '&gt;', or an empty string when
        /// there is no '&lt;' or no closing '&gt;'. For example, "array&lt;hive_column&gt;" gives
        /// "hive_column", and the lazy match makes "map&lt;a,array&lt;b&gt;&gt;" give
        /// "a,array&lt;b".
        /// </summary>
        private static string GetRelationshipDef(string? relationShipDefinition)
        {
            if (string.IsNullOrEmpty(relationShipDefinition) || !relationShipDefinition.Contains('<'))
            {
                return string.Empty;
            }

            var re = @"<(.*?)>";
            var matches = Regex.Matches(relationShipDefinition, re);
            if (matches.Count > 0)
            {
                return matches[0].Groups[1].Value;
            }

            return string.Empty;
        }

        /// <summary>
        /// A missing property gives an empty string. Any other token gives its ToString text, which
        /// for objects and arrays is JSON.
        /// </summary>
        public static string GetAttribute(JObject json, string attribute)
        {
            var result = json.GetValue(attribute);
            return result?.ToString() ?? string.Empty;
        }

        public static bool IsTypeInvalid(string typeName)
        {
            return invalidTypesList.Contains(typeName.ToLower());
        }
    }
}
