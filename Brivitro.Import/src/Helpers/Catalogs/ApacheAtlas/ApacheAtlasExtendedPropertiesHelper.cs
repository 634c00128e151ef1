/*
 * Collects custom field values from an Atlas entity, keyed by custom field column index. Three
 * matchers each scan the same mapping list for one origin: plain attributes, classification
 * attributes and business metadata. Their results are merged. Every value passes through
 * FormatJsonToReadableText, so arrays of objects become "key: value" text.
 */
using Brivitro.Import.Models.Catalogs;
using Brivitro.ApacheAtlasCatalog.Models.OutputModels;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Model.Enums;
using Brivitro.Helpers.Extensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Brivitro.Import.Helpers.Catalogs.ApacheAtlas
{
    public static class ApacheAtlasExtendedPropertiesHelper
    {
        public static Dictionary<int, string> GetCustomFieldIdswithValues(
        Entity entityModel,
        List<CatalogAttributesModel> attributesMapping)
        {
            // No catalog model (no mapping) gives no custom field values.
            if (attributesMapping == null)
                return new Dictionary<int, string>();
            var technical = MatchTechnicalPropertiesNameAndValue(entityModel.Attributes, attributesMapping);
            var classification = MatchClassificationNameAndValue(entityModel.Classifications, attributesMapping);
            var business = MatchBusinessMetaDataNameAndValue(entityModel.BusinessMetaData, attributesMapping);
            // If two matchers yield the same column index, ToDictionary throws ArgumentException.
            // Within one matcher, a later mapping overwrites an earlier one.
            return technical.Concat(classification).Concat(business)
                .ToDictionary(pair => pair.Key, pair => pair.Value);
        }
        private static Dictionary<int, string> MatchTechnicalPropertiesNameAndValue(
        JObject attributes,
        List<CatalogAttributesModel> models)
        {
            var result = new Dictionary<int, string>();
            foreach (var model in models)
            {
                // Plain attributes are found only as top-level keys here, unlike the JSON path
                // lookup in SetAttributesValues. A string token's text has no JSON quotes, while
                // objects and arrays give JSON text.
                if (model.CustomFieldColumnIndex is not null && attributes?.ContainsKey(model.ExternalAttribute) is true && model.AttributeOrigin is CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default)
                {
                    var attribute = attributes[model.ExternalAttribute];
                    if (attribute is not null)
                    {
                        result[model.CustomFieldColumnIndex.Value] = FormatJsonToReadableText(attribute.ToString());
                    }
                }
            }
            return result;
        }
        private static Dictionary<int, string> MatchClassificationNameAndValue(
        List<EntityClassificationModel> classifications,
        List<CatalogAttributesModel> attributesMapping)
        {
            var result = new Dictionary<int, string>();
            foreach (var attribute in attributesMapping)
            {
                // This matcher also requires BrivitroField to be set, which the other two matchers
                // do not.
                if (attribute.CustomFieldColumnIndex is not null && attribute.BrivitroField is not null && attribute.AttributeOrigin is CatalogAttributeOrigin.CatalogAttributeOriginEnum.Classification)
                {
                    // A classification is chosen by the "TypeName." prefix, so "PII.level" picks a
                    // classification of type PII. Only the first matching classification's
                    // attributes are searched.
                    var classificationMatch = classifications?.Where(x => attribute.ExternalAttribute.StartsWith($"{x.ClassificationTypeName}."))
                                        .Select(x => x.Attributes)?.FirstOrDefault();
                    // The key is matched as the part after a dot, so a key "level" does not
                    // match "PII.sublevel". The first match wins.
                    var classificationValue = classificationMatch?.Where(x => attribute.ExternalAttribute.EndsWith($".{x.Key}"))
                                            .Select(x => x.Value)?.FirstOrDefault();

                    if (classificationValue is not null)
                    {
                        // The value is read as its text, as a plain attribute is: a string without
                        // its JSON quotes, an array as JSON that FormatJsonToReadableText parses.
                        var formattedValue = classificationValue.ToString();
                        if (!formattedValue.IsNullOrEmpty())
                            result[attribute.CustomFieldColumnIndex.Value] = FormatJsonToReadableText(formattedValue);
                    }
                }
            }
            return result;
        }
        private static Dictionary<int, string> MatchBusinessMetaDataNameAndValue(
      Dictionary<string, JObject> businessMetaData,
      List<CatalogAttributesModel> attributesMapping)
        {
            Dictionary<int, string> result = new();

            foreach (var attribute in attributesMapping)
            {
                // Only business metadata mappings are tried, and the group key must be followed by a
                // dot, so group "Fin" does not match "Finance.x".
                if (attribute.CustomFieldColumnIndex.HasValue && attribute.AttributeOrigin is CatalogAttributeOrigin.CatalogAttributeOriginEnum.BusinessMetadata)
                {
                    // The group is the first business metadata entry whose key prefixes the
                    // external name. The field is then the first property of that group whose name
                    // ends it.
                    var businessMetaDataMatch = businessMetaData?.Where(x => attribute.ExternalAttribute.StartsWith($"{x.Key}."))
                                            .Select(x => x.Value).FirstOrDefault();
                    var businessMetaDataValue = businessMetaDataMatch?.Properties().Where(x => attribute.ExternalAttribute.EndsWith($".{x.Name}"))
                                                .Select(x => x.Value).FirstOrDefault();
                    if (businessMetaDataValue is not null)
                    {
                        var formattedValue = businessMetaDataValue.ToString();
                        // A JSON null gives empty text and is skipped, so it never writes an empty
                        // value.
                        if (!formattedValue.IsNullOrEmpty())
                            result[attribute.CustomFieldColumnIndex.Value] = FormatJsonToReadableText(formattedValue);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Expects a JSON array of objects. For example, [{"a":1,"b":""}] becomes "a: 1, b: null".
        /// Empty values are shown as null. An array holding anything but objects is returned unchanged.
        /// </summary>
        private static string FormatJsonToReadableText(string jsonString)
        {
            try
            {
                // JSON that is not an array, or text that is not JSON, throws JsonReaderException
                // here, and the input is returned unchanged.
                var jsonArray = JArray.Parse(jsonString);
                if (jsonArray.Any(item => item is not JObject))
                    return jsonString;
                var formattedResult = new StringBuilder();
                foreach (var item in jsonArray)
                {
                    // The properties of all objects are joined into one list, so [{"a":1},{"b":2}]
                    // gives "a: 1, b: 2".
                    foreach (var property in ((JObject)item).Properties())
                    {
                        // A JSON null and an empty string both print as null; a nested object or
                        // array prints as its JSON text.
                        var value = (property.Value is not null && !string.IsNullOrEmpty(property.Value.ToString()))
                            ? property.Value.ToString()
                            : "null";
                        formattedResult.Append($"{property.Name}: {value}, ");
                    }
                }
                // This drops the trailing ", ". An array of empty objects, or an empty array,
                // yields an empty string.
                if (formattedResult.Length >= 2)
                {
                    formattedResult.Length -= 2;
                }
                return formattedResult.ToString();
            }
            catch (JsonReaderException)
            {
                return jsonString;
            }
        }
    }
}
