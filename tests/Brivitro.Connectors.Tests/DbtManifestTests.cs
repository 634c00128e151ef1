/*
 * Loads dbt manifests into DBTPackage and checks models, relationships, nullability and warnings.
 * The shared manifest holds two models and two tests: a relationships test whose kwargs tie
 * orders.customer_id to customers.id, and a not_null test on customers.id. Other tests feed a
 * truncated document, a project folder on disk, and a document whose nodes object is empty.
 */
using System.IO;
using System.Linq;
using Brivitro.DBTConnector;
using Xunit;

namespace Brivitro.Connectors.Tests
{
    public class DbtManifestTests
    {
        /// <summary>
        /// The relationships test names the referenced model in to and the referencing model inside
        /// the template text of model. Neither column declares nullability, so the not_null test is
        /// the only sign that id is required.
        /// </summary>
        private const string Manifest = @"{
  ""nodes"": {
    ""model.shop.customers"": { ""resource_type"": ""model"", ""database"": ""dwh"", ""schema"": ""mart"", ""name"": ""customers"", ""alias"": ""customers"", ""unique_id"": ""model.shop.customers"",
      ""config"": { ""materialized"": ""table"" }, ""columns"": { ""id"": { ""name"": ""id"", ""data_type"": ""int"" } } },
    ""model.shop.orders"": { ""resource_type"": ""model"", ""database"": ""dwh"", ""schema"": ""mart"", ""name"": ""orders"", ""alias"": ""orders"", ""unique_id"": ""model.shop.orders"",
      ""config"": { ""materialized"": ""view"" }, ""columns"": { ""customer_id"": { ""name"": ""customer_id"" } } },
    ""test.shop.relationships_orders"": { ""resource_type"": ""test"", ""name"": ""relationships_orders"", ""unique_id"": ""test.shop.relationships_orders"",
      ""depends_on"": { ""nodes"": [ ""model.shop.customers"", ""model.shop.orders"" ] },
      ""test_metadata"": { ""name"": ""relationships"", ""kwargs"": { ""to"": ""ref('customers')"", ""field"": ""id"", ""column_name"": ""customer_id"", ""model"": ""{{ get_where_subquery(ref('orders')) }}"" } } },
    ""test.shop.not_null_customers_id"": { ""resource_type"": ""test"", ""name"": ""not_null_customers_id"", ""unique_id"": ""test.shop.not_null_customers_id"",
      ""depends_on"": { ""nodes"": [ ""model.shop.customers"" ] },
      ""test_metadata"": { ""name"": ""not_null"", ""kwargs"": { ""column_name"": ""id"" } } }
  },
  ""sources"": {},
  ""parent_map"": { ""model.shop.orders"": [ ""model.shop.customers"" ] }
}";

        [Fact]
        public void ReadsModelsAndTheirRelationshipsFromAManifest()
        {
            var package = new DBTPackage(Manifest, null);

            Assert.False(package.HasWarnings);
            // Only nodes with resource_type model count, so the two test nodes are excluded;
            // sorting makes the check independent of dictionary order.
            Assert.Equal(new[] { "customers", "orders" }, package.GetModelNodes().Select(node => node.Name).OrderBy(name => name));
            var relationship = Assert.Single(package.GetRelationships());
            Assert.Equal(("customers", "id", "orders", "customer_id"),
                (relationship.PKNode.Name, relationship.PKColumnName, relationship.FKNode.Name, relationship.FKColumnName));
            // customers.id is expected to be not nullable because of the not_null test, while
            // orders.customer_id has no such test and stays nullable.
            Assert.False(package.Manifest.IsColumnNullable("model.shop.customers", "id"));
            Assert.True(package.Manifest.IsColumnNullable("model.shop.orders", "customer_id"));
        }

        [Fact]
        public void AManifestThatFailsToParseLeavesAnEmptyImportAfterTheWarning()
        {
            // Truncated JSON must not throw from the constructor; it sets a warning and leaves
            // every lookup empty or null.
            var package = new DBTPackage("{\"nodes\": {", null);

            Assert.True(package.HasWarnings);
            Assert.Empty(package.GetRelationships());
            Assert.Empty(package.GetSourceNodes());
            Assert.Null(package.GetModelNode("model.shop.customers"));
            Assert.Null(package.GetSourceNode("source.shop.raw.customers"));
        }

        [Fact]
        public void AProjectWithoutTargetPathIsReadFromItsTargetFolder()
        {
            var project = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(project, "target"));
            try
            {
                File.WriteAllText(Path.Combine(project, "dbt_project.yml"), "name: shop\n");
                File.WriteAllText(Path.Combine(project, "target", "manifest.json"), Manifest);

                // The single-argument constructor takes a folder. With no target path set in
                // dbt_project.yml, the manifest is expected under target/manifest.json.
                var package = new DBTPackage(project);

                Assert.Equal(new[] { "customers", "orders" }, package.GetModelNodes().Select(node => node.Name).OrderBy(name => name));
            }
            finally
            {
                // The recursive delete removes the temporary project even when an assertion
                // failed.
                Directory.Delete(project, true);
            }
        }

        [Fact]
        public void ACatalogGivenAsManifestIsReportedAsAWarning()
        {
            // A document whose nodes object is empty and which has nothing else is expected to
            // raise a warning that mentions catalog.json.
            var package = new DBTPackage("{\"nodes\":{}}", null);

            Assert.True(package.HasWarnings);
            Assert.Contains("catalog.json", package.WarningMessage);
        }
    }
}
