/*
 * Reads custom field values from Purview Atlas entities, keyed by custom field column index. For
 * one entity, GetCustomFieldIdsWithValues merges three results: a classification column, plain
 * attribute values and managed attribute values. The children variant repeats this for each entity
 * whose type name equals a catalog model's ExternalName and merges the results across entities.
 * Classification values come from a map that the caller supplies, from classification type name to
 * the text to show.
 */
using Azure.Analytics.Purview.DataMap;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Model.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace Brivitro.Import.Helpers.Catalogs.Purview
{
    public static class PurviewCustomFieldsHelper
    {
        public static Dictionary<int, string> GetCustomFieldIdsWithValuesForChildrenObjects(List<AtlasEntity> entities, List<CatalogModel> models,
            Dictionary<string, string> classification)
        {
            if(entities.IsNullOrEmpty() || models.IsNullOrEmpty())
                return new Dictionary<int, string>();
            var result = new Dictionary<int, string>();
            foreach (var entity in entities)
            {
                // Only the first model with a matching ExternalName is used, and entities without
                // a model add nothing.
                var model = models.FirstOrDefault(x => x.ExternalName == entity.TypeName);
                if (model != null)
                {
                    var customFields = GetCustomFieldIdsWithValues(entity, model.AttributesMapping, classification);
                    if (!customFields.IsNullOrEmpty())
                        foreach (var pair in customFields)
                            if (!result.TryGetValue(pair.Key, out var val) || string.IsNullOrWhiteSpace(val))
                                result[pair.Key] = pair.Value;
                }
            }
            return result;
        }

        public static Dictionary<int, string> GetCustomFieldIdsWithValues(
            AtlasEntity entity,
            List<CatalogAttributesModel> model,
            Dictionary<string, string> classification)
            => MatchClassificationNameAndValue(classification, entity.Classifications, model)
                .Concat(MatchTechnicalPropertiesNameAndValue(entity.Attributes, model))
                .Concat(MatchManagedAttributesNameAndValue(entity.BusinessAttributes, model))
                .ToDictionary(pair => pair.Key, pair => pair.Value);

        private static Dictionary<int, string> MatchTechnicalPropertiesNameAndValue(
            IDictionary<string, BinaryData> attributes,
            List<CatalogAttributesModel> models)
        {
            if (attributes.IsNullOrEmpty() || models.IsNullOrEmpty())
                return new Dictionary<int, string>();
            var result = new Dictionary<int, string>();
            foreach (var model in models)
                if (model?.CustomFieldColumnIndex != null && attributes.TryGetValue(model.ExternalAttribute, out var value))
                    result[model.CustomFieldColumnIndex.Value] = value?.ToString()?.Trim('"') ?? string.Empty;
            return result;
        }

        private static Dictionary<int, string> MatchClassificationNameAndValue(
          Dictionary<string, string> keyValuePairs,
          IList<AtlasClassification> classification,
          List<CatalogAttributesModel> models)
        {
            if (models.IsNullOrEmpty() || !models.Any(x => x.AttributeOrigin is CatalogAttributeOrigin.CatalogAttributeOriginEnum.Classification))
                return new Dictionary<int, string>();

            var result = new Dictionary<int, string>();
            List<string> matchedValues = new List<string>();

            // Only the first classification mapping is used, and every matched classification goes
            // into its single column.
            var model = models.FirstOrDefault(x => x.AttributeOrigin is CatalogAttributeOrigin.CatalogAttributeOriginEnum.Classification);

            if (model?.CustomFieldColumnIndex is not null)
            {
                foreach (var classificationMetadata in classification)
                {
                    if (keyValuePairs.TryGetValue(classificationMetadata.TypeName, out var value))
                    {
                        matchedValues.Add(value);
                    }
                }
                // Values are joined with " ," as written, so "Public" and "PII" give "Public
                // ,PII". With no match, the column is still set, to "".
                result[model.CustomFieldColumnIndex.Value] = string.Join(" ,", matchedValues);
            }

            return result;
        }

        private static Dictionary<int, string> MatchManagedAttributesNameAndValue(IDictionary<string, BinaryData> managedAttributes,
            List<CatalogAttributesModel> models)
        {
            if (managedAttributes.IsNullOrEmpty() || models.IsNullOrEmpty())
                return new Dictionary<int, string>();
            var result = new Dictionary<int, string>();
            // Two business attribute mappings that share an ExternalAttribute make ToDictionary
            // throw.
            Dictionary<string, int?> modelsLookup = models
                .Where(x => x.AttributeOrigin is CatalogAttributeOrigin.CatalogAttributeOriginEnum.BusinessAttribute && x.CustomFieldColumnIndex.HasValue)
                .ToDictionary(obj => obj.ExternalAttribute, obj => obj.CustomFieldColumnIndex);
            if (modelsLookup.IsNullOrEmpty())
                return result;
            foreach (var managedAttribute in managedAttributes.Values)
            {
                // Each managed attribute group is read as a flat map of strings; a non-string
                // value makes JsonSerializer throw JsonException.
                Dictionary<string, string> serialization = JsonSerializer.Deserialize<Dictionary<string, string>>(managedAttribute.ToString());
                if (!serialization.IsNullOrEmpty())
                    foreach (var (value, key) in modelsLookup)
                        if (serialization.TryGetValue(value, out var attribute))
                            result[(int)key!] = attribute;
                        else
                            result.TryAdd((int)key!, String.Empty);
            }
            return result;
        }
    }
}
