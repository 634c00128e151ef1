/*
 * Checks which object type each catalog service model assigns to an external type name, and that
 * the data-lake catalog models are read from a live catalog's type definitions. KindOf looks a
 * name up in the list a model's GetModel returns. The last test serves the typedefs endpoint from
 * a local HTTP server and points a database row at it, so the model list comes from the served
 * definitions instead of a fixed table.
 */
using System.Linq;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Helpers.Catalogs;
using Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Connectors.Tests;
using Brivitro.Shared.Enums;
using Xunit;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// Each catalog type is imported as the object kind its model gives it.
    /// </summary>
    public class CatalogServiceModelsTests
    {
        /// <summary>
        /// Single fails the test both when the name is missing and when it occurs more than once in
        /// the model.
        /// </summary>
        private static SharedObjectTypeEnum.ObjectType KindOf(ICatalogServiceModel model, string externalName)
        {
            return model.GetModel().Single(x => x.ExternalName == externalName).ObjectTypeValue;
        }

        [Fact]
        public void AzureBlobContainer_IsImportedAsAContainer()
        {
            Assert.Equal(SharedObjectTypeEnum.ObjectType.Container, KindOf(new AzureBlobStorageModel(), "azure_blob_container"));
        }

        [Fact]
        public void AzureCognitiveSearchIndex_IsImportedAsASearchIndex()
        {
            Assert.Equal(SharedObjectTypeEnum.ObjectType.SearchIndex, KindOf(new AzureCognitiveSearchModel(), "azure_cognitive_search_index"));
        }

        [Fact]
        public void AzureSqlSchema_IsImportedAsASchema()
        {
            Assert.Equal(SharedObjectTypeEnum.ObjectType.Schema, KindOf(new AzureSqlDatabaseModel(), "azure_sql_schema"));
        }

        [Fact]
        public void DatabricksUcTable_IsImportedAsATable()
        {
            Assert.Equal(SharedObjectTypeEnum.ObjectType.Table, KindOf(new DatabricksUcModel(), "databricks_table"));
        }

        /// <summary>
        /// The same model maps its process type to object lineage and its column-lineage type to
        /// column lineage, two different kinds.
        /// </summary>
        [Fact]
        public void ImpalaProcessAndColumnLineage_AreImportedAsObjectAndColumnLineage()
        {
            Assert.Equal(SharedObjectTypeEnum.ObjectType.CatalogObjectLineage, KindOf(new ImpalaModel(), "impala_process"));
            Assert.Equal(SharedObjectTypeEnum.ObjectType.CatalogColumnLineage, KindOf(new ImpalaModel(), "impala_column_lineage"));
        }

        [Fact]
        public void SapHanaServer_IsImportedAsAServer()
        {
            Assert.Equal(SharedObjectTypeEnum.ObjectType.Server, KindOf(new SapHanaModel(), "sap_hana_server"));
        }

        [Fact]
        public void DataLakeCatalogModels_FirstRead_AreTheCatalogsEntityTypesOfItsServiceType()
        {
            // Any path containing /types/typedefs gets one entity definition, hive_table with
            // service type hive and one string attribute; every other request gets 404.
            using var server = new LocalHttpServer((method, path, body) => path.Contains("/types/typedefs")
                ? (200, "{\"entityDefs\":[{\"name\":\"hive_table\",\"serviceType\":\"hive\",\"superTypes\":[],\"attributeDefs\":[{\"name\":\"description\",\"typeName\":\"string\"}]}]}")
                : (404, "{}"));
            var url = new System.Uri(server.BaseUrl);
            // Host and Port are set separately, the port taken from the server's base URL. Param2
            // holds hive, the same value as the served definition's serviceType.
            var row = new DatabaseRow(SharedDatabaseTypeEnum.DatabaseType.AzureDataLake) { Host = "http://127.0.0.1", Port = url.Port, Param2 = "hive" };

            // The database type is passed again beside the row that already carries it.
            var models = CatalogsHelper.GetCatalogModels(row, SharedDatabaseTypeEnum.DatabaseType.AzureDataLake);

            // Exactly one model comes back, named after the single served entity definition.
            Assert.Equal("hive_table", Assert.Single(models).ExternalName);
        }
    }
}
