/*
 * Checks how QlikSenseApiCaller lists apps. It must follow absolute next links across pages, drop
 * entries that lack resource attributes, and send the API key as a bearer token. When a later page
 * fails, it must keep the apps it has already read.
 */
using System.Linq;
using Brivitro.QlikSenseConnector.ApiManager;
using Xunit;

namespace Brivitro.Connectors.Tests
{
    public class QlikSenseCloudTests
    {
        [Fact]
        public void ListsAppsByFollowingTheNextLinks()
        {
            // The variable is declared before it is assigned so the handler lambda can put
            // server.BaseUrl into the next link. The lambda runs only on a request, after the
            // constructor has set the variable.
            LocalHttpServer server = null;
            server = new LocalHttpServer((method, path, body) => path switch
            {
                "/api/v1/items?resourceType=app" => (200, "{\"data\":[{\"name\":\"Sales\",\"resourceAttributes\":{\"id\":\"a1\"}},{\"name\":\"Broken\"}]," +
                    "\"links\":{\"next\":{\"href\":\"" + server.BaseUrl + "/api/v1/items?resourceType=app&next=2\"}}}"),
                "/api/v1/items?resourceType=app&next=2" => (200, "{\"data\":[{\"name\":\"Stock\",\"resourceAttributes\":{\"id\":\"a2\"}}],\"links\":{}}"),
                _ => (404, "{}")
            });
            // server is created outside the using because the handler needs the variable first;
            // both objects are disposed at the end of the block.
            using (server)
            using (var caller = new QlikSenseApiCaller("api-key", server.BaseUrl))
            {
                var apps = caller.GetApps();

                // The entry without resource attributes is dropped.
                Assert.Equal(new[] { "a1", "a2" }, apps.Data.Select(app => app.ResourceAttributes.Id));
                Assert.Equal("Bearer api-key", server.Requests.First().Headers["Authorization"]);
            }
        }

        [Fact]
        public void AFailedPageStopsPagingAndKeepsTheAppsAlreadyRead()
        {
            LocalHttpServer server = null;
            server = new LocalHttpServer((method, path, body) => path == "/api/v1/items?resourceType=app"
                ? (200, "{\"data\":[{\"name\":\"Sales\",\"resourceAttributes\":{\"id\":\"a1\"}}]," +
                    "\"links\":{\"next\":{\"href\":\"" + server.BaseUrl + "/api/v1/items?resourceType=app&next=2\"}}}")
                : (500, "{}"));
            using (server)
            using (var caller = new QlikSenseApiCaller("api-key", server.BaseUrl))
            {
                // The second page answers 500, and the expected result is the first page's app
                // rather than an exception.
                Assert.Equal(new[] { "a1" }, caller.GetApps().Data.Select(app => app.ResourceAttributes.Id));
            }
        }
    }
}
