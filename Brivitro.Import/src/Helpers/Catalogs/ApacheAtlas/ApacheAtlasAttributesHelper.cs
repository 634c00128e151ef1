/*
 * Builds the list of attributes that an Atlas catalog can map, and copies mapped Atlas entity
 * attribute values onto an object's properties by reflection. GetAttributes tags each entry with
 * its origin: plain attributes as Default, classification and business metadata fields in a
 * "Group.Field" form. SetAttributesValues walks a catalog model's AttributesMapping, reads each
 * external attribute from the entity's JSON and sets the property named by BrivitroField.
 */
using System.Reflection;
using Brivitro.ApacheAtlasCatalog.Models;
using Brivitro.ApacheAtlasCatalog.Models.OutputModels;
using Brivitro.ApacheAtlasCatalog.Models.TypeModels.ModelsForDeserialization;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Model.Enums;
using Brivitro.Helpers.Extensions;
using Newtonsoft.Json.Linq;

namespace Brivitro.Import.Helpers.Catalogs.ApacheAtlas;

public static class ApacheAtlasAttributesHelper
{
    /// <summary>
    /// Gives an empty string for a null object, a missing key or a null token; otherwise gives the
    /// token's text.
    /// </summary>
    public static string GetAttributeByName(JObject json, string attributeName)
    {
        if(json is null || !json.ContainsKey(attributeName))
            return string.Empty;
        return json[attributeName]?.ToString() ?? string.Empty;
    }
    public static List<CatalogAttributesModel> GetAttributes(List<string> attributes,
       List<ClassificationDefinition> classificationDefinitions = null,
        List<StructureDefinition> businessMetaData = null)
    {
        List<CatalogAttributesModel> result = new();
        if(attributes.IsNullOrEmpty())
            return result;

        // RemoveAll changes the caller's list, so "name" entries are removed from it as well. Only
        // plain attributes are deduplicated; classification and business metadata entries are
        // added as they come.
        attributes.RemoveAll(item => item == "name");
        var distinctAttributes = attributes.Distinct().ToList();

        foreach(var attribute in distinctAttributes)
            result.Add(new CatalogAttributesModel(attribute, CatalogAttributeOrigin.CatalogAttributeOriginEnum.Default));

        if(classificationDefinitions != null)
        {
            foreach (var classificationDefinition in classificationDefinitions)
            {
                // Names take the form "Type.Attribute", for example "PII.level"; the extended
                // properties matchers later split on this dot.
                foreach (var classificationAttribute in classificationDefinition.ElementDefinitions)
                    result.Add(new CatalogAttributesModel($"{classificationDefinition.Name}.{classificationAttribute.Name}", CatalogAttributeOrigin.CatalogAttributeOriginEnum.Classification));
            }
        }

        if(businessMetaData != null)
        {
            foreach (var businessMetadata in businessMetaData)
            {
                foreach (var businessMetadataAttribute in businessMetadata.ElementDefinitions)
                    result.Add(new CatalogAttributesModel($"{businessMetadata.Name}.{businessMetadataAttribute.Name}", CatalogAttributeOrigin.CatalogAttributeOriginEnum.BusinessMetadata));
            }
        }

        return result;
    }
    public static void SetAttributesValues<T>(this T atlas, Entity entity, CatalogModel logicalModel)
        where T : class
    {
        if (logicalModel?.AttributesMapping == null)
            return;

        foreach(var mappedAttribute in logicalModel.AttributesMapping)
        {
            if(mappedAttribute.BrivitroField == null || entity.Attributes == null)
                continue;

            // The lookup is by exact public property name, and a mapping without such a property
            // is skipped.
            var property = typeof(T).GetProperty(mappedAttribute.BrivitroField);

            if (property is null)
                continue;

            // SelectToken treats ExternalAttribute as a JSON path, so "a.b" reads property b
            // nested under a.
            var atlasValue = entity.Attributes.SelectToken(mappedAttribute.ExternalAttribute);
            if (atlasValue is not null)
            {
                // If a conversion or SetValue throws, that property is left unchanged and the next
                // mapping is tried.
                try
                {
                    object typedValue = null;
                    // Date text is tried first; anything else is read as Unix milliseconds, and
                    // text that is neither makes Convert throw.
                    if (property.PropertyType == typeof(DateTime?))
                    {
                        if (DateTime.TryParse(atlasValue.Value<string>(), out DateTime localDateTime))
                        {
                            typedValue = localDateTime;
                        }
                        else
                        {
                            typedValue = DateTimeOffset.FromUnixTimeMilliseconds(Convert.ToInt64(atlasValue.Value<string>())).DateTime;
                        }

                    }
                    else
                    {
                        // The JSON value is converted to the property's own type, and a mismatch
                        // throws.
                        typedValue = atlasValue.ToObject(property.PropertyType);
                    }

                    property.SetValue(atlas, typedValue);
                }
                catch
                {

                }
            }
        }
    }
}
