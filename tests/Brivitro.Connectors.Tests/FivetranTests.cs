/*
 * Checks that FivetranApiCaller follows next_cursor across pages of groups and joins them in page
 * order.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Brivitro.Fivetran.ApiManager;
using Xunit;

namespace Brivitro.Connectors.Tests
{
    public class FivetranTests
    {
        [Fact]
        public async Task ReadsAllPagesOfGroups()
        {
            // The first request has no cursor and gets g1 with next_cursor c2. The request that
            // carries cursor=c2 gets g2 and a null cursor, which ends paging. Each group's
            // ToString is expected as its name followed by its id in parentheses.
            using var server = new LocalHttpServer((method, path, body) => path.Contains("cursor=c2")
                ? (200, "{\"code\":\"Success\",\"data\":{\"items\":[{\"id\":\"g2\",\"name\":\"finance\"}],\"next_cursor\":null}}")
                : (200, "{\"code\":\"Success\",\"data\":{\"items\":[{\"id\":\"g1\",\"name\":\"sales\"}],\"next_cursor\":\"c2\"}}"));
            using var httpClient = new HttpClient { BaseAddress = new Uri(server.BaseUrl) };
            var caller = new FivetranApiCaller(httpClient);

            var groups = await caller.GetGroups();

            Assert.Equal(new[] { "sales (g1)", "finance (g2)" }, groups.Select(group => group.ToString()));
        }
    }
}
