/*
 * Converts raw entity responses into output Entity objects. Each entity's service type comes from
 * the matching entity definition, and its related GUIDs are pulled from its relationship
 * attributes. GetAtlasModel walks the list once, and ExtractGuidsFromJson walks each entity's
 * relationship JSON three times: for all GUIDs, for those under inputs and for those under
 * outputs.
 */
using Brivitro.ApacheAtlasCatalog.Models.OutputModels;
using Brivitro.ApacheAtlasCatalog.Models.ResponseModels;
using Brivitro.ApacheAtlasCatalog.Models.TypeModels.ModelsForDeserialization;
using Newtonsoft.Json.Linq;

namespace Brivitro.ApacheAtlasCatalog.Helpers
{
    internal static class ModelsHelper
    {
        /// <summary>
        /// Used when no entity definition matches the entity's type name, or when the matching
        /// definition has no service type.
        /// </summary>
        public const string DEFAULT_SERVICE = "Unnamed";
        public static List<Models.OutputModels.Entity> GetAtlasModel(List<EntityAPIResponse> allEntities, TypeModel typeModel)
        {
            var result = new List<Models.OutputModels.Entity>();
            foreach (var entity in allEntities)
            {
                if (entity == null)
                    continue;

                // Takes the first definition whose Name equals TypeName by ordinal comparison. A
                // null type model, a null definition list, no match or a null ServiceType all fall
                // back to DEFAULT_SERVICE.
                string? service = typeModel?.EntityDefinitions?.Where(def => string.Equals(def.Name, entity.TypeName)).Select(service => service.ServiceType).FirstOrDefault() ?? DEFAULT_SERVICE;

                result.Add(new Models.OutputModels.Entity
                {
                    Guid = entity.Guid,
                    TypeName = entity.TypeName,
                    ServiceType = service,
                    Attributes = entity?.Attributes,
                    RelatedObjectsGuids = ExtractGuidsFromJson(entity.RelationshipAttributes),
                    Inputs = ExtractGuidsFromJson(entity.RelationshipAttributes, targetProperty: "inputs"),
                    Outputs = ExtractGuidsFromJson(entity.RelationshipAttributes, targetProperty: "outputs"),
                    Classifications = entity?.Classifications?.Select(classification => new EntityClassificationModel(classification)).ToList() ?? new List<EntityClassificationModel>(),
                    BusinessMetaData = entity?.BusinessAttributes
                }); ;
            }
            return result;
        }

        /// <summary>
        /// targetProperty filters only the top-level object's properties, and recursion drops it,
        /// so everything beneath a matching property is searched. A hit is a property named guid in
        /// any case whose string value parses as a Guid; it is stored in lowercase hyphenated form.
        /// For {"inputs":[{"guid":A}],"outputs":[{"guid":B}]}, a null target yields A and B, while
        /// "inputs" yields only A. Duplicates are kept, and a null or scalar token yields an empty
        /// list.
        /// </summary>
        private static List<string> ExtractGuidsFromJson(JToken token, string? targetProperty = null)
        {
            List<string> guids = new List<string>();

            if (token is JArray array)
            {
                foreach (var item in array)
                {
                    guids.AddRange(ExtractGuidsFromJson(item));
                }
            }
            else if (token is JObject obj)
            {
                foreach (JProperty property in obj.Properties())
                {
                    // Check if the property name matches or targetProperty is null
                    if (property != null && (targetProperty == null || (targetProperty != null && targetProperty == property.Name)))
                    {
                        if (property.Value != null && property.Value.Type == JTokenType.String && string.Equals(property.Name, nameof(GuidObject.Guid), StringComparison.OrdinalIgnoreCase)
                            && Guid.TryParse(((string)property.Value), out var result))
                        {
                            guids.Add(result.ToString());
                        }
                        guids.AddRange(ExtractGuidsFromJson(property.Value));
                    }
                }
            }

            return guids;
        }
    }
}
