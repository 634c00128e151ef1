/*
 * Checks the column lineage and connection details that OpenLineageDataset builds. Also checks how
 * OpenLineageConnectionStringParser sorts dataset namespaces by their scheme.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Model.Data.DataLineage;
using Brivitro.OpenLineageConnector;
using Brivitro.OpenLineageConnector.Models;
using Brivitro.OpenLineageConnector.Models.Deserialization;
using Xunit;

namespace Brivitro.Connectors.Tests
{
    public class OpenLineageTests
    {
        [Fact]
        public void AnOutputLinksItsColumnsToTheInputColumnsTheyCameFrom()
        {
            // The input and the output share one job. The output's column lineage names the input
            // by the same namespace and name, so order_id is expected to resolve to the input's
            // ExternalId.
            var job = new OpenLineageJob(new Job { Namespace = "spark", Name = "daily_orders" });
            var input = new OpenLineageDataset(job, new Input { Namespace = "postgres://db:5432", Name = "shop.public.orders" });
            var output = new OpenLineageDataset(job, new Output
            {
                Namespace = "postgres://db:5432",
                Name = "dwh.mart.orders",
                Facets = new DatasetFacets
                {
                    Schema = new SchemaDatasetFacet { Fields = new List<SchemaField> { new SchemaField { Name = "order_id", Type = "int" } } },
                    ColumnLineage = new ColumnLineageDatasetFacet
                    {
                        Fields = new Dictionary<string, ColumnLineageField>
                        {
                            ["order_id"] = new ColumnLineageField { InputFields = new List<InputField> { new InputField { Namespace = "postgres://db:5432", Name = "shop.public.orders", Field = "id" } } }
                        }
                    }
                }
            }, "run-1");

            var column = Assert.Single(output.Fields);
            // Each upstream field is a tuple of the dataset's ExternalId, the source field name
            // and the run id; upstream datasets are grouped by run id.
            Assert.Equal((input.ExternalId, "id", "run-1"), column.UpstreamFields.Single());
            Assert.Equal(new[] { input.ExternalId }, output.UpstreamDatasets["run-1"]);
            var warehouse = Assert.IsType<WarehouseConnectionDetails>(output.ConnectionDetails);
            // A postgres namespace with host db and port 5432, combined with the three-part name
            // dwh.mart.orders, is expected to yield database, schema and table in that order.
            Assert.Equal(("db", "dwh", "mart", "orders", "5432"), (warehouse.Host, warehouse.DatabaseName, warehouse.TableSchema, warehouse.TableName, warehouse.Port));
        }

        /// <summary>
        /// An s3 scheme gets storage details. kafka, and a namespace that is not a URI, must yield
        /// exactly the base ConnectionDetails type, since IsType does not accept subclasses.
        /// </summary>
        [Theory]
        [InlineData("s3://bucket-a", "raw/orders.parquet", typeof(S3StorageConnectionDetails))]
        [InlineData("kafka://broker:9092", "orders", typeof(ConnectionDetails))]
        [InlineData("not a uri", "x", typeof(ConnectionDetails))]
        public void TheNamespaceSchemeChoosesHowADatasetIsLocated(string ns, string name, System.Type expected)
        {
            Assert.IsType(expected, OpenLineageConnectionStringParser.ParseConnectionString(ns, name));
        }
    }
}
