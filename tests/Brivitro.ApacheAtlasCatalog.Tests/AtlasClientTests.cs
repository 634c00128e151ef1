/*
 * Tests AtlasClient against a fake catalog served by an HttpListener on a free loopback port.
 * StartAtlas answers a fixed set of REST paths with canned JSON and returns 404 for any other
 * path. Each test builds a client on the returned URL and port, calls one read method and checks
 * the parsed models. The listener is stopped in a finally block, which also ends the serving loop.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Brivitro.ApacheAtlasCatalog.Tests
{
    public class AtlasClientTests
    {
        /// <summary>
        /// These fixed GUIDs tie the canned responses together. The search result, the entity path,
        /// the lineage input, the term lookup and the assigned-entity list refer to one another by
        /// them.
        /// </summary>
        private const string TableGuid = "7f3c1a52-9a8e-4d3b-b1c4-2f6a7e9d0c11";
        private const string ProcessGuid = "0b9d6e27-4c55-4f0e-8a11-93c2d7e5b4a8";
        private const string TermGuid = "5e8a2c41-7d36-4b9f-a0e2-6c1f9b3d8e57";

        /// <summary>
        /// Plays the catalog's REST API on 127.0.0.1: one page of entity ids, the type definitions,
        /// one entity with a lineage input and two glossaries, the second with one term.
        /// </summary>
        private static (HttpListener listener, string url, int port) StartAtlas()
        {
            // Binding to port 0 lets the system pick a free port. The port is read and the probe
            // is released so that the HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            // The serving loop runs on the thread pool, and its task is discarded. Requests are
            // answered one at a time until the listener stops.
            _ = Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    // Once the listener is stopped, GetContextAsync throws; catching that and
                    // returning is how the loop ends.
                    try { ctx = await listener.GetContextAsync(); } catch { return; }
                    string path = ctx.Request.Url.AbsolutePath;
                    // "{}" is the default body, and it is also the body sent with a 404.
                    string body = "{}";
                    if (path.EndsWith("/search/quick"))
                    {
                        // Only offset 0 returns an entity. Any later offset gets a response
                        // without searchResults, so a client paging by offset finds exactly one
                        // entity and then an empty page.
                        body = ctx.Request.QueryString["offset"] == "0"
                            ? "{\"queryType\":\"BASIC\",\"searchResults\":{\"entities\":[{\"guid\":\"" + TableGuid + "\",\"typeName\":\"hive_table\"}]}}"
                            : "{\"queryType\":\"BASIC\"}";
                    }
                    else if (path.EndsWith("/types/typedefs"))
                    {
                        // The type definition gives hive_table the service type "hive", which is
                        // what the first test filters by and expects on the entity. The enum
                        // definition carries two values, with ordinals 1 and 2.
                        body = "{\"entityDefs\":[{\"name\":\"hive_table\",\"serviceType\":\"hive\",\"superTypes\":[\"DataSet\"]}],"
                            + "\"enumDefs\":[{\"name\":\"hive_principal_type\",\"elementDefs\":[{\"value\":\"USER\",\"ordinal\":1},{\"value\":\"ROLE\",\"ordinal\":2}]}]}";
                    }
                    else if (path.EndsWith("/entity/guid/" + TableGuid))
                    {
                        // The entity's name attribute is "sales", and its relationship attributes
                        // list one lineage input: the process GUID.
                        body = "{\"entity\":{\"typeName\":\"hive_table\",\"guid\":\"" + TableGuid + "\",\"attributes\":{\"name\":\"sales\"},"
                            + "\"relationshipAttributes\":{\"inputs\":[{\"guid\":\"" + ProcessGuid + "\",\"typeName\":\"hive_process\"}]}}}";
                    }
                    else if (path.EndsWith("/glossary"))
                    {
                        // The catalog leaves out the term list of a glossary that has no terms.
                        body = "[{\"guid\":\"g1\",\"name\":\"Drafts\"},{\"guid\":\"g2\",\"name\":\"Sales\",\"terms\":[{\"termGuid\":\"" + TermGuid + "\"}]}]";
                    }
                    else if (path.EndsWith("/glossary/term/" + TermGuid))
                    {
                        body = "{\"guid\":\"" + TermGuid + "\",\"name\":\"Revenue\",\"shortDescription\":\"Money earned from sales\"}";
                    }
                    else if (path.EndsWith("/glossary/terms/" + TermGuid + "/assignedEntities"))
                    {
                        // The term's assigned entities list the table GUID, which links the
                        // glossary back to the entity.
                        body = "[{\"guid\":\"" + TableGuid + "\"}]";
                    }
                    else
                    {
                        // Unknown paths get status 404 but still carry the default "{}" body and
                        // the JSON content type.
                        ctx.Response.StatusCode = 404;
                    }
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    ctx.Response.ContentType = "application/json";
                    await ctx.Response.OutputStream.WriteAsync(bytes);
                    ctx.Response.Close();
                }
            });
            // The base URL and the port are returned separately because the client's constructor
            // takes them as separate arguments.
            return (listener, "http://127.0.0.1", port);
        }

        [Fact]
        public async Task ReadsEntitiesOfAServiceWithTheirLineage()
        {
            var (listener, url, port) = StartAtlas();
            try
            {
                // The client is disposed at the end of the try block, before the finally block
                // stops the listener.
                using var client = new AtlasClient(url, port.ToString(), "admin", "admin");

                var entities = await client.GetEntityModelAsync("hive");

                var entity = Assert.Single(entities);
                Assert.Equal(TableGuid, entity.Guid);
                Assert.Equal("hive", entity.ServiceType);
                Assert.Equal("sales", (string)entity.Attributes["name"]);
                Assert.Equal(new[] { ProcessGuid }, entity.Inputs);
                // GetObjectsForObjectType is called after GetEntityModelAsync has loaded the
                // entity, and it is expected to list that entity's name under its type.
                Assert.Equal(new[] { "sales" }, client.GetObjectsForObjectType("hive_table"));
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void ReadsTheTermsOfAGlossaryThatFollowsOneWithoutTerms()
        {
            var (listener, url, port) = StartAtlas();
            try
            {
                using var client = new AtlasClient(url, port.ToString(), "admin", "admin");

                var glossaries = client.GetGlossary();

                // "Drafts" has no terms key at all. Both glossaries are still expected back, in
                // the order the catalog sent them.
                Assert.Equal(new[] { "Drafts", "Sales" }, glossaries.Select(glossary => glossary.Name));
                // The single term's name and description come from the term path, and its assigned
                // entities come from a separate request.
                var term = Assert.Single(glossaries[1].Terms);
                Assert.Equal("Revenue", term.Name);
                Assert.Equal("Money earned from sales", term.ShortDescription);
                Assert.Equal(new[] { TableGuid }, term.AssignedEntities);
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void ReadsTheValuesOfAnEnumType()
        {
            var (listener, url, port) = StartAtlas();
            try
            {
                using var client = new AtlasClient(url, port.ToString(), "admin", "admin");

                var enumType = Assert.Single(client.GetEnums());

                Assert.Equal("hive_principal_type", enumType.Name);
                // The values are expected in the order the enum definition lists them, USER then
                // ROLE.
                Assert.Equal(new[] { "USER", "ROLE" }, enumType.ElementDefinitions.Select(element => element.Value));
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
