/*
 * Runs WcfApiClient against a local HTTP server that plays a report server's SOAP endpoint. Answer
 * picks a canned reply by the request element it finds in the body, and Envelope wraps every reply
 * in a SOAP envelope that carries a ServerInfoHeader. The first test walks the whole model read:
 * listing catalog items, permissions, the base64 report definition and its data sources. The
 * second checks how a SOAP fault becomes an exception.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Brivitro.SSRSConnector;
using Xunit;

namespace Brivitro.Connectors.Tests
{
    public class SsrsTests
    {
        /// <summary>
        /// The namespace given to the header and to every response element, so that they match the
        /// service the client calls.
        /// </summary>
        private const string Ns = "http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer";

        /// <summary>
        /// The report definition returned by GetItemDefinition: one embedded data source DS1 and
        /// one data set Orders that queries it and has a single typed field.
        /// </summary>
        private const string Rdl = @"<Report xmlns=""http://schemas.microsoft.com/sqlserver/reporting/2016/01/reportdefinition"" xmlns:rd=""http://schemas.microsoft.com/SQLServer/reporting/reportdesigner"">
  <DataSources><DataSource Name=""DS1""><ConnectionProperties><DataProvider>SQL</DataProvider><ConnectString>Data Source=sql1;Initial Catalog=Sales</ConnectString></ConnectionProperties></DataSource></DataSources>
  <DataSets><DataSet Name=""Orders""><Query><DataSourceName>DS1</DataSourceName><CommandText>SELECT id FROM dbo.Orders</CommandText></Query>
    <Fields><Field Name=""id""><DataField>id</DataField><rd:TypeName>System.Int32</rd:TypeName></Field></Fields></DataSet></DataSets>
</Report>";

        private static string Envelope(string body) =>
            "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Header><ServerInfoHeader xmlns=\"" + Ns + "\">" +
            "<ReportServerVersionNumber>2019.150</ReportServerVersionNumber></ServerInfoHeader></s:Header><s:Body>" + body + "</s:Body></s:Envelope>";

        /// <summary>
        /// Matches on the request element inside the SOAP body rather than on the method or path;
        /// any request not listed gets HTTP 500 with a SOAP fault.
        /// </summary>
        private static (int, string) Answer(string method, string path, string body)
        {
            if (body.Contains("<ListChildren"))
                return (200, Envelope($"<ListChildrenResponse xmlns=\"{Ns}\"><CatalogItems><CatalogItem><ID>r1</ID><Name>Orders</Name><Path>/Sales/Orders</Path><TypeName>Report</TypeName></CatalogItem></CatalogItems></ListChildrenResponse>"));
            if (body.Contains("<GetPermissions"))
                return (200, Envelope($"<GetPermissionsResponse xmlns=\"{Ns}\"><Permissions><Operation>Read Report Definition</Operation></Permissions></GetPermissionsResponse>"));
            // The definition is sent as base64 of the UTF-8 bytes of Rdl, so the client has to
            // decode it before parsing the report.
            if (body.Contains("<GetItemDefinition"))
                return (200, Envelope($"<GetItemDefinitionResponse xmlns=\"{Ns}\"><Definition>{Convert.ToBase64String(Encoding.UTF8.GetBytes(Rdl))}</Definition></GetItemDefinitionResponse>"));
            if (body.Contains("<GetItemDataSources"))
                return (200, Envelope($"<GetItemDataSourcesResponse xmlns=\"{Ns}\"><DataSources><DataSource><Name>DS1</Name><DataSourceDefinition><Extension>SQL</Extension><ConnectString>Data Source=sql1;Initial Catalog=Sales</ConnectString></DataSourceDefinition></DataSource></DataSources></GetItemDataSourcesResponse>"));
            return (500, Envelope("<s:Fault><faultcode>s:Client</faultcode><faultstring>unknown</faultstring></s:Fault>"));
        }

        [Fact]
        public async Task ReadsReportsWithTheirEmbeddedDataSourcesAndDataSets()
        {
            // SOAP replies are served with an XML content type, and the server is disposed when
            // the test ends.
            using var server = new LocalHttpServer(Answer) { ContentType = "text/xml; charset=utf-8" };
            var client = new WcfApiClient(server.BaseUrl + "/ReportServer/ReportService2010.asmx", server.BaseUrl + "/Reports", "user", "pw");

            // The model is requested with columns, and the data set fields are asserted below.
            SSRSModel model = await client.GetSSRSModel(withColumns: true);

            var report = Assert.Single(model.Reports);
            // The report link is the portal URL, then /report, then the item's catalog path
            // /Sales/Orders.
            Assert.Equal(server.BaseUrl + "/Reports/report/Sales/Orders", report.Url);
            Assert.Equal("Data Source=sql1;Initial Catalog=Sales", Assert.Single(model.EmbeddedDataSources).ConnectionString);
            var dataSet = Assert.Single(model.EmbeddedDataSets);
            // A data set id is the report's catalog ID and the data set name joined by a dot, so
            // r1 and Orders give r1.Orders.
            Assert.Equal(("r1.Orders", "SELECT id FROM dbo.Orders"), (dataSet.Id, dataSet.Query));
            // The rd:TypeName System.Int32 comes back without its namespace, as Int32.
            Assert.Equal(("id", "Int32"), (dataSet.Fields.Single().Name, dataSet.Fields.Single().TypeName));
            // The data set refers to its data source by name, and that entry is the same object as
            // the one in EmbeddedDataSources.
            Assert.Same(model.EmbeddedDataSources[0], dataSet.DataSources["DS1"]);
        }

        [Fact]
        public void AFaultWhileReadingTheServerVersionIsReportedAsAnSsrsException()
        {
            using var server = new LocalHttpServer((method, path, body) =>
                (500, Envelope("<s:Fault><faultcode>s:Client</faultcode><faultstring>The permissions granted to user 'ann' are insufficient.</faultstring></s:Fault>")))
            { ContentType = "text/xml; charset=utf-8" };
            var client = new WcfApiClient(server.BaseUrl + "/ReportServer/ReportService2010.asmx", server.BaseUrl + "/Reports", "ann", "pw");

            // Every request fails here, so the version call already gets the fault, and it
            // surfaces as SSRSException with the fault string as its message.
            var exception = Assert.Throws<Brivitro.MicrosoftModel.SSRSModel.SSRSException>(() => client.GetVersionString());

            Assert.Equal("The permissions granted to user 'ann' are insufficient.", exception.Message);
        }
    }
}
