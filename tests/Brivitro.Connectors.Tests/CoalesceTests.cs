/*
 * Checks CoalesceObjectsClient against a local HTTP server. One test feeds a node list with nested
 * column metadata and lineage sources, then checks that it becomes typed nodes and that the token
 * goes out as a bearer header. The other test checks that an error status surfaces as an exception
 * that carries the server's response body.
 */
using System.Linq;
using System.Threading.Tasks;
using Brivitro.CoalesceConnector;
using Xunit;

namespace Brivitro.Connectors.Tests
{
    public class CoalesceTests
    {
        [Fact]
        public async Task ReadsWorkspaceNodesWithColumnsAndTheirSources()
        {
            // Only paths under /workspaces/3/nodes are answered. The query string detail=true is
            // part of the path, so StartsWith still matches.
            using var server = new LocalHttpServer((method, path, body) => path.StartsWith("/workspaces/3/nodes")
                ? (200, "{\"data\":[{\"id\":\"n1\",\"name\":\"STG_ORDERS\",\"schema\":\"STAGE\",\"metadata\":{\"columns\":[" +
                        "{\"columnID\":\"c1\",\"name\":\"ID\",\"dataType\":\"NUMBER\",\"nullable\":false," +
                        "\"sources\":[{\"transform\":\"\\\"ORDERS\\\".\\\"ID\\\"\",\"columnReferences\":[{\"nodeID\":\"n0\",\"columnID\":\"c0\"}]}]}]}}]}")
                : (404, "{}"));
            var client = new CoalesceObjectsClient(server.BaseUrl, "secret-token", 10);

            var nodes = await client.FetchDataAsync<NodeResponse>("workspaces/3/nodes?detail=true");

            var column = Assert.Single(Assert.Single(nodes.Data).Metadata.Columns);
            Assert.Equal(("ID", "NUMBER", false), (column.Name, column.DataType, column.Nullable));
            Assert.Equal("n0", column.Sources.Single().ColumnReferences.Single().NodeID);
            Assert.Equal("Bearer secret-token", server.Requests.Single().Headers["Authorization"]);
        }

        [Fact]
        public async Task AFailedCallReportsTheServersAnswer()
        {
            using var server = new LocalHttpServer((method, path, body) => (401, "{\"error\":\"invalid token\"}"));
            var client = new CoalesceObjectsClient(server.BaseUrl, "wrong", 10);

            // ThrowsAnyAsync accepts any exception type, so the test fixes only that the text of
            // the 401 body reaches the message.
            var exception = await Assert.ThrowsAnyAsync<System.Exception>(() => client.FetchDataAsync<NodeResponse>("workspaces/3/nodes"));

            Assert.Contains("invalid token", exception.Message);
        }
    }
}
