/*
 * Checks HevoApiCaller against a scripted version 2.0 API. GetPipeline must merge the pipeline
 * record, the paged objects, a missing transformations endpoint and the per-event mappings into
 * one result. TestConnection must turn a 401 into UnauthorizedException.
 */
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Hevo.ApiManager;
using Xunit;

namespace Brivitro.Connectors.Tests
{
    public class HevoTests
    {
        /// <summary>
        /// Handler for LocalHttpServer that answers each route with a status and a JSON body;
        /// unknown routes get 404.
        /// </summary>
        private static (int, string) Answer(string method, string path, string body)
        {
            // Splitting on ? drops the query string, so paging parameters do not change which
            // endpoint answers.
            string route = path.Split('?')[0];
            // The first objects page carries starting_after 2 and an entry without a name. Any
            // request with starting_after gets the final page, whose empty pagination ends paging.
            // Only the orders event type has a mapping route.
            return route switch
            {
                "/api/public/v2.0/pipelines/7" => (200, "{\"data\":{\"id\":7,\"status\":\"ACTIVE\",\"source\":{\"name\":\"shop-db\",\"type\":\"MYSQL\",\"config\":{\"db_name\":\"shop\",\"db_port\":3306}},\"destination\":{\"name\":\"dwh\",\"type\":\"SNOWFLAKE\"}}}"),
                "/api/public/v2.0/pipelines/7/objects" => path.Contains("starting_after")
                    ? (200, "{\"data\":[{\"name\":\"customers\"}],\"pagination\":{}}")
                    : (200, "{\"data\":[{\"name\":\"orders\"},{\"name\":null}],\"pagination\":{\"starting_after\":\"2\"}}"),
                "/api/public/v2.0/pipelines/7/transformations" => (404, "{}"),
                "/api/public/v2.0/pipelines/7/event-types" => (200, "{\"data\":[{\"name\":\"orders\"}]}"),
                "/api/public/v2.0/pipelines/7/mappings/orders" => (200, "{\"data\":{\"source_schema\":{\"name\":\"orders\",\"fields\":[{\"name\":\"id\",\"type\":\"long\"}]}," +
                    "\"destination_schema\":{\"name\":\"ORDERS\",\"fields\":[{\"name\":\"ID\",\"type\":\"NUMBER\"}]},\"field_mappings\":[{\"source_field\":\"id\",\"destination_field\":\"ID\"}]}}"),
                _ => (404, "{}")
            };
        }

        [Fact]
        public async Task ReadsAPipelineWithItsObjectsAndMappings()
        {
            using var server = new LocalHttpServer(Answer);
            using var caller = new HevoApiCaller("key", "secret", server.BaseUrl, 10);

            var pipeline = await caller.GetPipeline(7);

            Assert.Equal(("shop-db", "dwh"), (pipeline.Source.Name, pipeline.Destination.Name));
            // db_port is a JSON number but is expected back as the string 3306, so config values
            // are read as text.
            Assert.Equal("3306", pipeline.Source.Config["db_port"]);
            // Both pages of source objects; the object without a name is left out.
            Assert.Equal(new[] { "orders", "customers" }, pipeline.InputObjects);
            // A pipeline without transformations gets no script instead of failing.
            Assert.Null(pipeline.TransformationScript);
            var mapping = Assert.Single(pipeline.Mappings);
            Assert.Equal(("orders", "ORDERS"), (mapping.Input.Name, mapping.Output.Name));
            Assert.Equal(new[] { ("id", "ID") }, mapping.ColumnNamesMapping);
        }

        [Fact]
        public async Task RejectedCredentialsFailTheConnectionTest()
        {
            using var server = new LocalHttpServer((method, path, body) => (401, "{}"));
            using var caller = new HevoApiCaller("key", "wrong", server.BaseUrl, 10);

            // A 401 is expected to surface as the specific UnauthorizedException, not as a general
            // HTTP error.
            await Assert.ThrowsAsync<Brivitro.Hevo.UnauthorizedException>(() => caller.TestConnection());
        }
    }
}
