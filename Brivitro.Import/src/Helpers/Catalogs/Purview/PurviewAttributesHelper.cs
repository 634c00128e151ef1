using Azure.Analytics.Purview.DataMap;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Import.Helpers.Catalogs.Purview
{
    public static class PurviewAttributesHelper
    {
        /// <summary>
        /// The attribute's value as text, with the JSON string quotes removed; defaultValue when
        /// the attributes are missing or hold no such attribute.
        /// </summary>
        /// <summary>
        /// One mapping entry per attribute the entity types define, each name once in the order
        /// the types are given; the Brivitro field is left for the user to choose.
        /// </summary>
        public static List<CatalogAttributesModel> GetAttributes(List<AtlasEntityDef> entities, object connection)
        {
            return (entities ?? new List<AtlasEntityDef>())
                .Where(entity => entity != null)
                .SelectMany(entity => entity.AttributeDefs)
                .Where(attribute => !string.IsNullOrEmpty(attribute?.Name))
                .Select(attribute => attribute.Name)
                .Distinct()
                .Select(name => new CatalogAttributesModel(name, CatalogAttributeOriginEnum.PurviewAttribute))
                .ToList();
        }

        public static string GetAttribute(IDictionary<string, BinaryData> attributes, string attributeName, string defaultValue = null)
        {
            if (attributes == null || !attributes.TryGetValue(attributeName, out var value) || value == null)
                return defaultValue;

            return value.ToString().Trim('"');
        }

        /// <summary>
        /// The Purview GUID of the entity. Child entities (columns and the like) keep their own
        /// GUIDs, so they do not change the object's id.
        /// </summary>
        public static string GetExternalId(AtlasEntity entity, List<AtlasEntity> childrenEntities)
        {
            return entity.Guid;
        }

        /// <summary>
        /// Copies mapped entity attributes onto same-named properties of target by reflection.
        /// Mappings without a target field, or whose property does not exist on T, are skipped, as
        /// are values that cannot be converted to the property's type.
        /// </summary>
        public static void SetAttributesValues<T>(T target, AtlasEntity entity, CatalogModel logicalModel)
            where T : class
        {
            if (logicalModel?.AttributesMapping == null || entity?.Attributes == null)
                return;

            foreach (var mappedAttribute in logicalModel.AttributesMapping)
            {
                if (mappedAttribute.BrivitroField == null || mappedAttribute.ExternalAttribute == null)
                    continue;

                var property = typeof(T).GetProperty(mappedAttribute.BrivitroField);

                if (property is null || !entity.Attributes.TryGetValue(mappedAttribute.ExternalAttribute, out var value) || value == null)
                    continue;

                try
                {
                    var token = JToken.Parse(value.ToString());
                    object typedValue;
                    if (property.PropertyType == typeof(DateTime?) && token.Type != JTokenType.String)
                    {
                        // Purview gives dates as Unix milliseconds.
                        typedValue = DateTimeOffset.FromUnixTimeMilliseconds(token.Value<long>()).DateTime;
                    }
                    else
                    {
                        typedValue = token.ToObject(property.PropertyType);
                    }

                    property.SetValue(target, typedValue);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Applies SetAttributesValues for each child entity with the model whose ExternalName
        /// matches the entity's TypeName; entities without a model are skipped. Later entities
        /// overwrite values set by earlier ones.
        /// </summary>
        public static void SetAttributesForEntitiesValues<T>(T target, List<AtlasEntity> childrenEntities, List<CatalogModel> childrenModels)
            where T : class
        {
            if (childrenEntities.IsNullOrEmpty() || childrenModels.IsNullOrEmpty())
                return;

            foreach (var entity in childrenEntities)
            {
                var model = childrenModels.FirstOrDefault(x => x.ExternalName == entity.TypeName);
                if (model != null)
                    SetAttributesValues(target, entity, model);
            }
        }
    }
}
