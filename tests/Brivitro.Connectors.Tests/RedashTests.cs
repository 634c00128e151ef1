/*
 * Checks RedashClient.GetDashboardList. It must page through the dashboard list, skip drafts, load
 * each dashboard by slug with the id as a fallback, build its link, and send the key as the
 * Authorization header.
 */
using System.Linq;
using Brivitro.RedashConnector;
using Xunit;

namespace Brivitro.Connectors.Tests
{
    public class RedashTests
    {
        [Fact]
        public void ReadsPublishedDashboardsPageByPage()
        {
            // Only the listed paths answer; any other path, such as a further list page, gets 404.
            // The hr slug fails, so its details must come from /api/dashboards/3.
            using var server = new LocalHttpServer((method, path, body) => path switch
            {
                "/api/queries?page_size=250&page=1" => (200, "{\"results\":[]}"),
                "/api/dashboards?page_size=250&page=1" => (200, "{\"results\":[{\"id\":\"1\",\"slug\":\"sales\",\"is_draft\":false},{\"id\":\"2\",\"slug\":\"wip\",\"is_draft\":true}]}"),
                "/api/dashboards?page_size=250&page=2" => (200, "{\"results\":[{\"id\":\"3\",\"slug\":\"hr\",\"is_draft\":false}]}"),
                "/api/dashboards/sales" => (200, "{\"id\":1,\"slug\":\"sales\",\"name\":\"Sales\",\"widgets\":[{\"visualization\":{\"id\":10,\"query\":{\"id\":5}}}]}"),
                "/api/dashboards/hr" => (404, "{}"),
                "/api/dashboards/3" => (200, "{\"id\":3,\"slug\":\"hr\",\"name\":\"HR\",\"widgets\":[]}"),
                _ => (404, "{}")
            });
            using var client = new RedashClient("key", server.BaseUrl + "/");

            var dashboards = client.GetDashboardList();

            Assert.Equal(new[] { "Sales", "HR" }, dashboards.Select(dashboard => dashboard.Name));
            // The widget's query id is read from the nested visualization object.
            Assert.Equal(5, dashboards[0].Widgets.Single().Widget.Query.Id);
            // The slug address failed for "hr", so the link is built from the id.
            Assert.Equal(server.BaseUrl + "/dashboards/3-hr", dashboards[1].url);
            Assert.Equal("key", server.Requests.First().Headers["Authorization"]);
        }
    }
}
