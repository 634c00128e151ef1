/*
 * Drives the Tableau connector against a local HTTP server that answers REST and metadata GraphQL
 * requests. Signing in first asks serverinfo on a fixed API version for the server's REST version,
 * then signs in under that version, and later calls carry the returned token. The other tests
 * build a TableauConnection directly with a token and check how tables are paged and how GraphQL
 * errors are reported.
 */
using System.Linq;
using Brivitro.TableauConnector;
using Brivitro.TableauConnector.Models;
using Xunit;

namespace Brivitro.Connectors.Tests
{
    public class TableauTests
    {
        [Fact]
        public void SignsInAndPagesThroughATablesColumns()
        {
            // Serverinfo is asked at /api/2.4 and names 3.19, so signin has to be requested under
            // /api/3.19. The GraphQL reply is given only to a request for the page after cursor
            // c1, and everything else gets a 404.
            using var server = new LocalHttpServer((method, path, body) =>
            {
                if (path == "/api/2.4/serverinfo")
                    return (200, "{\"serverInfo\":{\"restApiVersion\":\"3.19\"}}");
                if (path == "/api/3.19/auth/signin")
                    return (200, "{\"credentials\":{\"token\":\"tok\",\"site\":{\"id\":\"s1\",\"contentUrl\":\"sales\"},\"user\":{\"id\":\"u1\"}}}");
                if (path == "/api/metadata/graphql" && body.Contains("\"after\":\"c1\""))
                    return (200, "{\"data\":{\"tables\":[{\"columnsConnection\":{\"nodes\":[{\"id\":\"col2\",\"name\":\"amount\",\"remoteType\":\"R8\",\"isNullable\":true}],\"pageInfo\":{\"hasNextPage\":false,\"endCursor\":\"c2\"}}}]}}");
                return (404, "{}");
            });
            string connectionString = new TableauConnectionString(server.BaseUrl, "sales", "ann", "pw", null, false).ToString();

            var connection = RequestHelper.OpenConnection(connectionString, true, 30);
            // Starts with one node already loaded and a cursor c1 with more pages to come, as a
            // first page would leave it.
            var columns = new ColumnsConnection
            {
                Nodes = new() { new Column { Id = "col1", Name = "id" } },
                PageInfo = new PageInfo { HasNextPage = true, EndCursor = "c1" }
            };
            // Fetches the pages after c1 until the server reports no next page, appending their
            // nodes to Nodes.
            columns.LoadNextPages(connection, "t1", 100);

            Assert.Equal(("s1", "tok"), (connection.SiteId, connection.Token));
            Assert.Equal(new[] { "id", "amount" }, columns.Nodes.Select(column => column.Name));
            // Nodes read from later pages are stamped with the id of the table they were requested
            // for.
            Assert.Equal("t1", columns.Nodes[1].TableId);
            Assert.False(columns.PageInfo.HasNextPage);
            // The second request is the signin, and its body carries the site's content URL from
            // the connection string.
            Assert.Contains("\"contentUrl\":\"sales\"", server.Requests.ElementAt(1).Body);
            // The GraphQL request sends the token from signin in the X-Tableau-Auth header.
            Assert.Equal("tok", server.Requests.Last().Headers["X-Tableau-Auth"]);
        }

        [Fact]
        public void ReadsAllPagesOfTablesAsDatabaseOrCustomSqlTables()
        {
            // The first page returns t1 with a cursor p2; a request carrying after p2 gets the
            // last page, which holds t2.
            using var server = new LocalHttpServer((method, path, body) => body.Contains("\"after\":\"p2\"")
                ? (200, "{\"data\":{\"tablesConnection\":{\"nodes\":[{\"id\":\"t2\",\"name\":\"Custom SQL Query\",\"typename\":\"CustomSQLTable\",\"query\":\"select 1\",\"database\":{\"name\":\"shop\"}}],\"pageInfo\":{\"hasNextPage\":false}}}}")
                : (200, "{\"data\":{\"tablesConnection\":{\"nodes\":[{\"id\":\"t1\",\"name\":\"orders\",\"typename\":\"DatabaseTable\",\"database\":{\"name\":\"shop\"}}],\"pageInfo\":{\"hasNextPage\":true,\"endCursor\":\"p2\"}}}}"));
            var connection = new TableauConnection { Host = server.BaseUrl, Token = "tok", Timeout = 30 };

            var tables = TableauClient.GetTablesConnection(connection, 1);

            // The typename of each node decides which class it is read into, and the nodes of both
            // pages end up in one list in page order.
            Assert.IsType<DatabaseTable>(tables[0]);
            var customSql = Assert.IsType<CustomSQLTable>(tables[1]);
            Assert.Equal(("select 1", "shop"), (customSql.Query, customSql.Database.Name));
        }

        [Fact]
        public void AMetadataApiErrorCodeIsReportedInWords()
        {
            // The reply is HTTP 200 but holds an errors array, and that alone makes the request
            // fail.
            using var server = new LocalHttpServer((method, path, body) =>
                (200, "{\"errors\":[{\"message\":\"too many\",\"extensions\":{\"code\":\"NODE_LIMIT_EXCEEDED\"}}]}"));
            var connection = new TableauConnection { Host = server.BaseUrl, Token = "tok", Timeout = 30 };

            var exception = Assert.Throws<TableauException>(() => RequestHelper.SendGraphQLRequest(connection, "query q { tables { id } }"));

            // The message is the text TableauError.errorCodes holds for the error's extension
            // code, not the message the server sent.
            Assert.Equal(TableauError.errorCodes["NODE_LIMIT_EXCEEDED"], exception.Message);
        }
    }
}
