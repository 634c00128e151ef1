/*
 * xUnit tests for turning catalog entities from Purview and Apache Atlas into synchronized columns
 * and custom field values. Column objects built with no catalog model fall back to a default type,
 * which differs between the two catalogs. The two helpers take an entity and a list of
 * CatalogAttributesModel mappings (external attribute, origin, custom field column index) and
 * return the values keyed by that index. The cases cover business attributes spread over several
 * groups, array values, business metadata addressed as "group.attribute", string values and
 * entities that have business metadata but no attributes.
 */
using System;
using System.Collections.Generic;
using Azure.Analytics.Purview.DataMap;
using Brivitro.Import.Helpers.Catalogs.ApacheAtlas;
using Brivitro.Import.Helpers.Catalogs.Purview;
using Brivitro.Import.Models;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Import.Models.Purview;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Shared.Enums;
using Newtonsoft.Json.Linq;
using Xunit;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;

namespace Brivitro.Import.Tests
{
    public class CatalogSynchronizationTests
    {
        /// <summary>
        /// Shared parent table for the built columns; no test changes it.
        /// </summary>
        private static readonly ObjectRow table = new ObjectRow { Name = "orders", Schema = "sales", ExternalId = "t1", Type = SharedObjectTypeEnum.ObjectType.Table };

        [Fact]
        public void PurviewColumnWithoutCatalogModelIsBuiltAsUnknown()
        {
            var entity = new AtlasEntity { Guid = "c1", TypeName = "custom_column" };
            // Purview attribute values are BinaryData holding JSON, so the name is a quoted JSON
            // string; the column's Name must come out without the quotes.
            entity.Attributes["name"] = BinaryData.FromString("\"amount\"");

            // Built with no catalog model, the column must still take its name from the entity's
            // "name" attribute.
            var column = new ColumnSynchronizationPurviewObject(entity, table, null, "db", new Dictionary<string, string>(), null);

            Assert.Equal("amount", column.Name);
            // Type holds the string that TypeToString makes from the Unknown type and the Column
            // subtype, so the expected value is built the same way.
            Assert.Equal(SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Unknown, SharedObjectSubtypeEnum.ObjectSubtype.Column), column.Type);
        }

        [Fact]
        public void ApacheAtlasColumnWithoutCatalogModelIsBuiltAsOther()
        {
            var entity = new Brivitro.ApacheAtlasCatalog.Models.OutputModels.Entity { Guid = "c1", TypeName = "custom_column", Attributes = JObject.Parse("{\"name\":\"amount\"}") };

            var column = new ColumnSynchronizationForApacheAtlasObject(entity, table, null, "db", null);

            Assert.Equal("amount", column.Name);
            // Apache Atlas falls back to Other with the Generic subtype, not to the Unknown column
            // type that Purview uses.
            Assert.Equal(SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Other, SharedObjectSubtypeEnum.ObjectSubtype.Generic), column.Type);
        }

        [Fact]
        public void PurviewBusinessAttributesFromSeveralGroupsAreAllKept()
        {
            var entity = new AtlasEntity { Guid = "t1", TypeName = "azure_sql_table" };
            // Two groups, each holding one attribute; the mappings name only the attribute and not
            // the group, so both groups have to be searched.
            entity.BusinessAttributes["Finance"] = BinaryData.FromString("{\"costCenter\":\"CC-10\"}");
            entity.BusinessAttributes["Quality"] = BinaryData.FromString("{\"owner\":\"Ann\"}");
            var mapping = new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel { ExternalAttribute = "costCenter", AttributeOrigin = CatalogAttributeOriginEnum.BusinessAttribute, CustomFieldColumnIndex = 1 },
                new CatalogAttributesModel { ExternalAttribute = "owner", AttributeOrigin = CatalogAttributeOriginEnum.BusinessAttribute, CustomFieldColumnIndex = 2 }
            };

            // Values are keyed by CustomFieldColumnIndex: costCenter goes to 1 and owner goes to
            // 2.
            var values = PurviewCustomFieldsHelper.GetCustomFieldIdsWithValues(entity, mapping, new Dictionary<string, string>());

            Assert.Equal("CC-10", values[1]);
            Assert.Equal("Ann", values[2]);
        }

        [Fact]
        public void ApacheAtlasAttributeHoldingAnArrayOfStringsIsKeptAsItsJsonText()
        {
            var entity = new Brivitro.ApacheAtlasCatalog.Models.OutputModels.Entity { Guid = "t1", TypeName = "hive_table", Attributes = JObject.Parse("{\"tags\":[\"pii\",\"sales\"]}") };
            var mapping = new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel { ExternalAttribute = "tags", AttributeOrigin = CatalogAttributeOriginEnum.Default, CustomFieldColumnIndex = 1 }
            };

            var values = ApacheAtlasExtendedPropertiesHelper.GetCustomFieldIdswithValues(entity, mapping);

            // The array is stored as JSON text; parsing it back must give the two strings in their
            // order.
            Assert.Equal(new[] { "pii", "sales" }, JArray.Parse(values[1]).Values<string>());
        }

        [Fact]
        public void ApacheAtlasBusinessMetadataIsReadFromTheGroupOfTheMappingsName_NotFromAGroupWhoseNameIsItsPrefix()
        {
            // "Fin" is a prefix of "Finance", so a lookup that matched groups by prefix could
            // return 100 instead of 250.
            var entity = new Brivitro.ApacheAtlasCatalog.Models.OutputModels.Entity
            {
                Guid = "t1",
                TypeName = "hive_table",
                Attributes = JObject.Parse("{}"),
                BusinessMetaData = new Dictionary<string, JObject>
                {
                    ["Fin"] = JObject.Parse("{\"budget\":100}"),
                    ["Finance"] = JObject.Parse("{\"budget\":250}")
                }
            };
            var mapping = new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel { ExternalAttribute = "Finance.budget", AttributeOrigin = CatalogAttributeOriginEnum.BusinessMetadata, CustomFieldColumnIndex = 1 }
            };

            var values = ApacheAtlasExtendedPropertiesHelper.GetCustomFieldIdswithValues(entity, mapping);

            // The number 250 is stored as its text.
            Assert.Equal("250", values[1]);
        }

        [Fact]
        public void ApacheAtlasBusinessMetadataStringIsStoredAsItsText_AsAPlainAttributeIs()
        {
            var entity = new Brivitro.ApacheAtlasCatalog.Models.OutputModels.Entity
            {
                Guid = "t1",
                TypeName = "hive_table",
                Attributes = JObject.Parse("{\"owner\":\"Ann\"}"),
                BusinessMetaData = new Dictionary<string, JObject> { ["Finance"] = JObject.Parse("{\"owner\":\"Ann\"}") }
            };
            // The same value sits in a plain attribute and in business metadata; both must be
            // stored as Ann, without JSON quotes.
            var mapping = new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel { ExternalAttribute = "owner", AttributeOrigin = CatalogAttributeOriginEnum.Default, CustomFieldColumnIndex = 1 },
                new CatalogAttributesModel { ExternalAttribute = "Finance.owner", AttributeOrigin = CatalogAttributeOriginEnum.BusinessMetadata, CustomFieldColumnIndex = 2 }
            };

            var values = ApacheAtlasExtendedPropertiesHelper.GetCustomFieldIdswithValues(entity, mapping);

            Assert.Equal(("Ann", "Ann"), (values[1], values[2]));
        }

        [Fact]
        public void ApacheAtlasEntityWithoutAttributes_GetsItsBusinessMetadataValues()
        {
            // Attributes is left unset; only business metadata is present.
            var entity = new Brivitro.ApacheAtlasCatalog.Models.OutputModels.Entity
            {
                Guid = "t1",
                TypeName = "hive_table",
                BusinessMetaData = new Dictionary<string, JObject> { ["Finance"] = JObject.Parse("{\"budget\":250}") }
            };
            var mapping = new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel { ExternalAttribute = "owner", AttributeOrigin = CatalogAttributeOriginEnum.Default, CustomFieldColumnIndex = 1 },
                new CatalogAttributesModel { ExternalAttribute = "Finance.budget", AttributeOrigin = CatalogAttributeOriginEnum.BusinessMetadata, CustomFieldColumnIndex = 2 }
            };

            var values = ApacheAtlasExtendedPropertiesHelper.GetCustomFieldIdswithValues(entity, mapping);

            // The Default mapping for "owner" finds nothing and must add no entry, so the result
            // holds only the business metadata value.
            Assert.Equal("250", Assert.Single(values).Value);
        }
    }
}
