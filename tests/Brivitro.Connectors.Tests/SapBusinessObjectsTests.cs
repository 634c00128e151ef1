/*
 * Checks SapBusinessObjectsClient. CreateClient must log on with a POST, and the paged document
 * listing must reuse the returned token. A rejected logon must raise ClientApiException with SAP's
 * error code and message.
 */
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.SapBusinessObjectsConnector;
using Xunit;

namespace Brivitro.Connectors.Tests
{
    public class SapBusinessObjectsTests
    {
        [Fact]
        public async Task LogsOnAndListsEveryPageOfDocuments()
        {
            using var server = new LocalHttpServer((method, path, body) =>
            {
                if (method == "POST" && path == "/biprws/logon/long")
                    return (200, "{\"logonToken\":\"T1\"}");
                // With page size 2, offset 0 returns two documents and offset 2 returns one; any
                // other request gets an empty list.
                if (path.StartsWith("/biprws/raylight/v1/documents?limit=2&offset=0"))
                    return (200, "{\"documents\":{\"document\":[{\"id\":5669,\"name\":\"Sales\"},{\"id\":5670,\"name\":\"Stock\"}]}}");
                if (path.StartsWith("/biprws/raylight/v1/documents?limit=2&offset=2"))
                    return (200, "{\"documents\":{\"document\":[{\"id\":5671,\"name\":\"HR\"}]}}");
                return (200, "{\"documents\":{\"document\":[]}}");
            });
            // url, userName and password are read from a generic connection string builder, and
            // url includes the /biprws base.
            var connection = new DbConnectionStringBuilder { ["url"] = server.BaseUrl + "/biprws", ["userName"] = "admin", ["password"] = "pw" };

            using var client = SapBusinessObjectsClient.CreateClient(connection, 30);
            var documents = (await client.DocumentsApi.List(2)).ToList();

            // Numeric ids in the JSON are expected back as strings.
            Assert.Equal(new[] { "5669", "5670", "5671" }, documents.Select(document => document.Id));
            Assert.Contains("\"userName\":\"admin\"", server.Requests.First().Body);
            // The token is expected in X-SAP-LogonToken, wrapped in double quotes.
            Assert.Equal("\"T1\"", server.Requests.Last().Headers["X-SAP-LogonToken"]);
        }

        [Fact]
        public void AFailedLogonCarriesTheSapErrorCode()
        {
            using var server = new LocalHttpServer((method, path, body) =>
                (401, "{\"error\":{\"error_code\":\"FWB 00008\",\"message\":\"Enter a valid user name.\"}}"));
            var connection = new DbConnectionStringBuilder { ["url"] = server.BaseUrl + "/biprws", ["userName"] = "x", ["password"] = "y" };

            // Logon happens inside CreateClient, so the 401 surfaces from the factory call itself.
            var exception = Assert.Throws<ClientApiException>(() => SapBusinessObjectsClient.CreateClient(connection, 30));

            Assert.Equal(("FWB 00008", "Enter a valid user name."), (exception.SapErrorCode, exception.Message));
        }
    }
}
