/*
 * Runs connector imports against local HTTP servers or in-memory documents and checks the objects,
 * columns and lineage flows they yield, along with linked-source lookup and lineage
 * synchronization against a faked repository. Import drives a row the way an import does: connect,
 * get the synchronize model from the row's support, read objects query by query, turn them into
 * object rows on the row, then read columns for those rows. RepositoryInMemory is a DispatchProxy
 * that answers repository interfaces. OnRepository and Repository put it into the program's static
 * unit-of-work factory or unit of work for one test, and the previous value is restored
 * afterwards. Flows renders lineage as sorted text. The StaticData collection keeps these tests
 * from running in parallel with others that change the same static state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Autofac;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data;
using Brivitro.App.Data.General;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Tools.GeneralHandling;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Connectors.Tests;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Import.Tools;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Microsoft.OpenApi.Models;
using Xunit;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// Connector imports as the program runs them, on a local service that the documentation's connection points at:
    /// the row connects, its type's support gives the synchronizer, and the objects and columns are read as the import
    /// orchestrator reads them, up to its first repository write.
    /// </summary>
    [Collection(nameof(StaticData))]
    public class ConnectorImportTests
    {
        /// <summary>
        /// Custom-field support whose Fields is set to an empty collection when it is built. It is
        /// passed to every synchronize model created in this class.
        /// </summary>
        private sealed class NoCustomFields : BaseCustomFieldsSupport
        {
            public NoCustomFields() => Fields = new();
        }

        private static (List<ObjectRow> Objects, List<ColumnSynchronizationObject> Columns, SynchronizeDatabaseQuery Synchronize) Import(DatabaseRow row)
        {
            // The connection is made first, and a failure stops the test with the connection's own
            // message.
            var connection = row.TryConnection(null);
            Assert.True(connection.IsSuccess, connection.Message);
            // The synchronize model comes from the row's own database support, so each source type
            // supplies its own commands and readers. A fresh Locker is used for each import.
            var synchronize = row.DatabaseSupport.GetSynchronizeModel(new SynchronizeParameters
            {
                DatabaseRow = row, DbSynchLocker = new Locker(), CustomFieldsSupport = new NoCustomFields(), IsDbAdded = true
            });
            var objects = new List<ObjectSynchronizationObject>();
            // Each GetObjects call receives the list gathered so far as its second argument, and
            // its results are appended to that same list in query order.
            foreach (var query in synchronize.Commands.GetObjectsQuery())
                objects.AddRange(synchronize.GetObjects(query, objects).SynchronizationObjects);
            // The object rows must be on row.TableRows before columns are read, because each
            // GetColumns call below is given that collection.
            foreach (var synchronizationObject in objects)
                row.TableRows.Add(ObjectRowFactory.CreateObjectRow(synchronizationObject, row.Id, row.HasMultipleSchemas, row.Type));
            // Columns from every columns query are flattened into one list in query order.
            var columns = synchronize.Commands.ColumnsQuery().SelectMany(query => synchronize.GetColumns(query, row.TableRows).SynchronizationColumns).ToList();
            // ToList gives a new list of the rows, returned with the columns and the synchronize
            // model that the lineage checks need.
            return (row.TableRows.ToList(), columns, synchronize);
        }

        /// <summary>
        /// The repository's part of a lineage, in memory: the OpenLineage events it holds, the columns stored for the
        /// imported objects by their ids, and other answers by method name (a list it has no answer for is empty); each call
        /// made is recorded by name.
        /// </summary>
        public class RepositoryInMemory : DispatchProxy
        {
            /// <summary>
            /// The events that GetCompletedRunEventsGroupedByRunId answers from, grouped by RunId.
            /// </summary>
            public OpenLineageEvents[] Events { get; set; }

            /// <summary>
            /// Columns keyed by object id. GetDataByTable returns them when its first argument is
            /// one of the keys.
            /// </summary>
            public Dictionary<int, List<ColumnObject>> Columns { get; set; } = new();

            /// <summary>
            /// Canned results by method name. A match here takes precedence over the built-in
            /// lookups and defaults in Invoke.
            /// </summary>
            public Dictionary<string, object> Answers { get; set; } = new();

            /// <summary>
            /// Method names in call order. The same list is shared with every nested proxy, so
            /// calls made on a nested repository are recorded here too.
            /// </summary>
            public List<string> Calls { get; set; } = new();

            /// <summary>
            /// Checks, in this order: interface-typed property getters, Answers, the two built-in
            /// lookups, then a default value chosen from the return type.
            /// </summary>
            protected override object Invoke(MethodInfo method, object[] args)
            {
                var type = method.ReturnType;
                // A property getter that returns an interface, such as a nested repository on the
                // unit of work, gets a proxy of that interface. The getter itself is not recorded
                // in Calls.
                if (method.Name.StartsWith("get_") && type.IsInterface)
                {
                    // A new proxy is made on each access. Events, Columns, Answers and Calls are
                    // assigned by reference, so anything recorded or stored through one proxy is
                    // visible through all of them.
                    var part = DispatchProxy.Create(type, typeof(RepositoryInMemory));
                    ((RepositoryInMemory)part).Events = Events;
                    ((RepositoryInMemory)part).Columns = Columns;
                    ((RepositoryInMemory)part).Answers = Answers;
                    ((RepositoryInMemory)part).Calls = Calls;
                    return part;
                }
                Calls.Add(method.Name);
                // Answers is checked before the built-in lookups, so a test can override them by
                // method name.
                if (Answers.TryGetValue(method.Name, out var answer))
                    return answer;
                // Grouped by RunId. For example, two runs with a START and a COMPLETE event each
                // give two groups of two events.
                if (method.Name == nameof(Brivitro.Data.DataAccess.LocalDatabase.Repositories.IOpenLineageEventsRepository.GetCompletedRunEventsGroupedByRunId))
                    return Events.GroupBy(x => x.RunId).ToList();
                // The lookup needs both the List<ColumnObject> return type and the method name;
                // args[0] is read as the object id. An id missing from Columns falls through to
                // the empty list below.
                if (type == typeof(List<ColumnObject>) && method.Name == nameof(Brivitro.App.Data.MetadataServer.Repositories.IColumnsRepository.GetDataByTable)
                    && Columns.TryGetValue((int)args[0], out var columns))
                    return columns;
                // Value types get their default, such as 0 for int or false for bool. Void is
                // excluded because it cannot be instantiated.
                if (type.IsValueType && type != typeof(void))
                    return Activator.CreateInstance(type);
                // List<T> and IEnumerable<T> results both get a new empty List<T>, so a method
                // with no answer yields nothing to enumerate instead of null.
                if (type.IsGenericType && (type.GetGenericTypeDefinition() == typeof(List<>) || type.GetGenericTypeDefinition() == typeof(IEnumerable<>)))
                    return Activator.CreateInstance(typeof(List<>).MakeGenericType(type.GetGenericArguments()));
                // Any other reference type yields null unless Answers names the method, including
                // collection types such as BindingList. This is why tests that need those give
                // them explicitly.
                return null;
            }
        }

        /// <summary>
        /// Runs <paramref name="work"/> with the program's units of work on the repository holding <paramref name="events"/>
        /// and <paramref name="columns"/>.
        /// </summary>
        private static T OnRepository<T>(OpenLineageEvents[] events, Func<T> work, Dictionary<int, List<ColumnObject>> columns = null)
        {
            // The root proxy implements IConcurrentUnitOfWork; its interface-typed getters hand
            // out nested proxies that share these events and columns.
            var repository = DispatchProxy.Create<IConcurrentUnitOfWork, RepositoryInMemory>();
            ((RepositoryInMemory)(object)repository).Events = events;
            ((RepositoryInMemory)(object)repository).Columns = columns ?? new();
            // The factory in place now is kept so the finally block can put it back once work has
            // run.
            var factory = StaticData.ConcurrentUnitOfWorkFactory;
            BrivitroDesktopController.RegisterServices();
            // The child scope overrides IConcurrentUnitOfWork with the proxy. ExternallyOwned
            // keeps Autofac from disposing it when the scope ends.
            using var scope = BrivitroDesktopController.Container.BeginLifetimeScope(builder =>
                builder.Register(c => repository).As<IConcurrentUnitOfWork>().ExternallyOwned());
            try
            {
                // The factory, made in the scope, is the one the program then takes.
                scope.Resolve<IConcurrentUnitOfWorkFactory>();
                // work runs while the scope is still open; the scope is disposed only when the
                // method returns.
                return work();
            }
            finally
            {
                // The factory is restored even when work throws, so later tests get the factory
                // that was there before.
                StaticData.ConcurrentUnitOfWorkFactory = factory;
            }
        }

        /// <summary>
        /// The processes of the lineage the import builds after its objects, as "inflows -> outflows" and their column flows
        /// as "inflow>outflow"; the repository held none of the objects, so the import found them all new.
        /// </summary>
        private static string Flows(SynchronizeDatabaseQuery synchronize, IEnumerable<ObjectRow> objects)
        {
            // Every object is marked New before lineage is built, so the state Import left on the
            // rows does not decide how they are treated.
            foreach (var objectRow in objects)
                objectRow.SynchronizeState = SynchronizeStateEnum.SynchronizeState.New;
            // Each process prints as its inflow names joined by commas, an arrow, its outflow
            // names, then one " in>out" per column flow. For example, "shop.public.orders ->
            // shop.public.orders_copy total>total". Processes are sorted and joined with "; ". A
            // new DataLineageCache is used on each call.
            return string.Join("; ", synchronize.GetDataLineage(new DataLineageCache(), CancellationToken.None)
                .Select(x => $"{string.Join(",", x.InflowRows.Select(f => f.ObjectName))} -> {string.Join(",", x.OutflowRows.Select(f => f.ObjectName))}"
                    + string.Concat(x.Columns.Select(c => $" {c.InflowColumnName}>{c.OutflowColumnName}"))).OrderBy(x => x));
        }

        /// <summary>
        /// For example, Filter("View") gives &lt;Filter&gt;&lt;Rule ObjectType="View"
        /// RuleType="Include" /&gt;&lt;/Filter&gt;, one Include rule per type passed.
        /// </summary>
        private static string Filter(params string[] types) => "<Filter>" + string.Concat(types.Select(type => $"<Rule ObjectType=\"{type}\" RuleType=\"Include\" />")) + "</Filter>";

        /// <summary>
        /// Each object prints as its type text and name, as in "VIEW orders". The strings are
        /// sorted so assertions do not depend on the order of the import.
        /// </summary>
        private static string[] Names(IEnumerable<ObjectRow> objects) => objects.Select(x => $"{x.TypeAsString} {x.Name}").OrderBy(x => x).ToArray();

        [Fact]
        public void DbtCloud_DownloadsTheRunsManifest_AndReadsItsModels()
        {
            // One model node, materialized as a view, with an int id column; sources and
            // parent_map are empty.
            const string manifest = "{\"nodes\":{\"model.shop.orders\":{\"resource_type\":\"model\",\"schema\":\"mart\",\"name\":\"orders\",\"unique_id\":\"model.shop.orders\","
                + "\"config\":{\"materialized\":\"view\"},\"columns\":{\"id\":{\"name\":\"id\",\"data_type\":\"int\"}}}},\"sources\":{},\"parent_map\":{}}";
            // Only the run's artifact list and its manifest.json are served, under account 42 and
            // run 7. Every other path gets 404, so the models can only come from that manifest.
            using var server = new LocalHttpServer((method, path, body) => path switch
            {
                "/api/v2/accounts/42/runs/7/artifacts/" => (200, "{\"data\":[\"manifest.json\"]}"),
                "/api/v2/accounts/42/runs/7/artifacts/manifest.json" => (200, manifest),
                _ => (404, "{}")
            });
            // User and Param2 hold 42 and 7, the numbers in the served paths. Host ends with a
            // slash.
            var row = new DatabaseRow(SharedDatabaseTypeEnum.DatabaseType.DbtCloud) { Name = "shop", Host = server.BaseUrl + "/", User = "42", Password = "token", Param2 = "7" };
            // Only views are included, which is the model's materialization.
            row.Filter.SetRulesFromXml(Filter("View"));

            var (objects, columns, _) = Import(row);

            // The model's view materialization gives it the VIEW type.
            Assert.Equal(new[] { "VIEW orders" }, Names(objects));
            Assert.Equal(("orders", "id", "int"), columns.Select(x => (x.TableName, x.Name, x.Datatype)).Single());
        }

        [Fact]
        public void Coalesce_ConnectsToTheWorkspaceOfTheDocumentation_AndReadsItsNodes()
        {
            // Any path starting with /workspaces/3/nodes returns one node, STG_ORDERS, with one
            // column whose source transform is the quoted text "ORDERS"."ID".
            using var server = new LocalHttpServer((method, path, body) => path.StartsWith("/workspaces/3/nodes")
                ? (200, "{\"data\":[{\"id\":\"6f1c2d3e-4a5b-4c6d-8e9f-0a1b2c3d4e5f\",\"name\":\"STG_ORDERS\",\"schema\":\"STAGE\",\"metadata\":{\"columns\":["
                    + "{\"columnID\":\"c1\",\"name\":\"ID\",\"dataType\":\"NUMBER\",\"sources\":[{\"transform\":\"\\\"ORDERS\\\".\\\"ID\\\"\"}]}]}}]}")
                : (404, "{}"));
            // The workspace 3 passed here matches the served path, and the filter includes only
            // CoalesceProcess objects.
            var row = new CoalesceDatabaseRow(SharedDatabaseTypeEnum.DatabaseType.Coalesce, "coalesce", server.BaseUrl + "/", "token", "3", "Coalesce", null, Filter("CoalesceProcess"));

            var (objects, columns, _) = Import(row);

            Assert.Equal(new[] { "DATA_LINEAGE_PROCESS STG_ORDERS" }, Names(objects));
            // The column's source transform comes back as its computed formula.
            Assert.Equal(("STG_ORDERS", "ID", "\"ORDERS\".\"ID\""), columns.Select(x => (x.TableName, x.Name, x.ComputedFormula)).Single());
        }

        [Fact]
        public void Coalesce_NodesWithoutMetadataOrColumns_AreImportedBesideTheColumnsOfTheOthers()
        {
            // Three nodes: one with metadata and a column, one with no metadata member at all, and
            // one with empty metadata.
            using var server = new LocalHttpServer((method, path, body) => path.StartsWith("/workspaces/3/nodes")
                ? (200, "{\"data\":[{\"id\":\"6f1c2d3e-4a5b-4c6d-8e9f-0a1b2c3d4e5f\",\"name\":\"STG_ORDERS\",\"schema\":\"STAGE\",\"metadata\":{\"columns\":["
                    + "{\"columnID\":\"c1\",\"name\":\"ID\",\"dataType\":\"NUMBER\",\"sources\":[]}]}},"
                    + "{\"id\":\"7a2b3c4d-5e6f-4a7b-8c9d-0e1f2a3b4c5d\",\"name\":\"STG_CUSTOMERS\",\"schema\":\"STAGE\"},"
                    + "{\"id\":\"8b3c4d5e-6f7a-4b8c-9d0e-1f2a3b4c5d6e\",\"name\":\"STG_ITEMS\",\"schema\":\"STAGE\",\"metadata\":{}}]}")
                : (404, "{}"));
            var row = new CoalesceDatabaseRow(SharedDatabaseTypeEnum.DatabaseType.Coalesce, "coalesce", server.BaseUrl + "/", "token", "3", "Coalesce", null, Filter("CoalesceProcess"));

            var (objects, columns, _) = Import(row);

            // All three nodes become processes, although only one of them has columns.
            Assert.Equal(new[] { "DATA_LINEAGE_PROCESS STG_CUSTOMERS", "DATA_LINEAGE_PROCESS STG_ITEMS", "DATA_LINEAGE_PROCESS STG_ORDERS" }, Names(objects));
            // Only the node with columns gives a column; the two others add none and do not stop
            // the read.
            Assert.Equal(("STG_ORDERS", "ID"), columns.Select(x => (x.TableName, x.Name)).Single());
        }

        [Fact]
        public void Redash_ImportsQueriesVisualizationsAndDashboards_AndTheirLineage()
        {
            // Dashboards and queries are each listed as one page of 250. The dashboard's two
            // widgets show visualizations 12 and 13 of query 5, and the query's results give a
            // float column named total.
            using var server = new LocalHttpServer((method, path, body) => path switch
            {
                "/api/jobs" => (200, "{}"),
                "/api/dashboards?page_size=250&page=1" => (200, "{\"results\":[{\"id\":\"3\",\"slug\":\"sales\",\"is_draft\":false}]}"),
                "/api/dashboards/sales" => (200, "{\"id\":3,\"slug\":\"sales\",\"name\":\"Sales\",\"widgets\":[{\"visualization\":{\"id\":12,\"query\":{\"id\":5}}},{\"visualization\":{\"id\":13,\"query\":{\"id\":5}}}]}"),
                "/api/queries?page_size=250&page=1" => (200, "{\"results\":[{\"id\":5,\"name\":\"Orders\",\"latest_query_data_id\":9,\"is_draft\":false}]}"),
                "/api/queries/5/results" => (200, "{\"query_result\":{\"id\":9,\"data_source_id\":1,\"data\":{\"columns\":[{\"name\":\"total\",\"type\":\"float\"}]}}}"),
                "/api/queries/5" => (200, "{\"id\":5,\"name\":\"Orders\",\"latest_query_data_id\":9,\"query\":\"select total from orders\",\"visualizations\":"
                    + "[{\"id\":12,\"type\":\"TABLE\",\"name\":\"Totals\",\"options\":{\"columns\":[{\"name\":\"total\",\"type\":\"float\",\"visible\":true}]}},{\"id\":13,\"type\":\"TABLE\",\"name\":\"Details\",\"options\":{\"columns\":[]}}]}"),
                _ => (404, "{}")
            });
            // The filter includes datasets, dashboards and visualizations; the server's base URL
            // is passed without a trailing slash.
            var row = new RedashDatabaseRow(SharedDatabaseTypeEnum.DatabaseType.Redash, "redash", server.BaseUrl, "key", "Redash", null, Filter("Dataset", "Dashboard", "Visualization"));

            var (objects, columns, synchronize) = Import(row);

            // Visualizations are named after their query with a dot, as Orders.Totals, and the
            // dashboard is imported under its name Sales.
            Assert.Equal(new[] { "QUERY Orders", "REPORT Sales", "VISUALIZATION Orders.Details", "VISUALIZATION Orders.Totals" }, Names(objects));
            // Three of the imported columns are named total, although the Details visualization's
            // column list is empty.
            Assert.Equal(3, columns.Count(x => x.Name == "total"));
            // The query gives its visualizations, which the dashboard shows in one process.
            Assert.Equal("Orders -> Orders.Details; Orders -> Orders.Totals; Orders.Totals,Orders.Details -> Sales", OnRepository(Array.Empty<OpenLineageEvents>(), () => Flows(synchronize, objects)));
        }

        [Fact]
        public void TableauReporting_MetadataApiErrorWhileColumnsAreRead_ReportsTheColumnsStepAsFailed()
        {
            // Sign-in is served only under /api/3.19, the restApiVersion that serverinfo reports.
            // Each GraphQL body is told apart by whether it contains test_query.
            using var server = new LocalHttpServer((method, path, body) => path switch
            {
                "/api/2.4/serverinfo" => (200, "{\"serverInfo\":{\"restApiVersion\":\"3.19\"}}"),
                "/api/3.19/auth/signin" => (200, "{\"credentials\":{\"token\":\"tok\",\"site\":{\"id\":\"s1\",\"contentUrl\":\"sales\"},\"user\":{\"id\":\"u1\"}}}"),
                // The connection test passes; the queries of the data sources' fields exceed the node limit.
                "/api/metadata/graphql" => body.Contains("test_query")
                    ? (200, "{\"data\":{\"tablesConnection\":{\"totalCount\":1}}}")
                    : (200, "{\"errors\":[{\"message\":\"too many\",\"extensions\":{\"code\":\"NODE_LIMIT_EXCEEDED\"}}]}"),
                _ => (404, "{}")
            });
            // The filter includes Report and DataModel objects.
            var row = new TableauDatabaseRow(SharedDatabaseTypeEnum.DatabaseType.TableauReporting, "sales", "Tableau", server.BaseUrl, "ann", "pw", null, Filter("Report", "DataModel"),
                "2023.1", null, Brivitro.Import.SourcesSupports.ExternalConnections.TableauProduct.TableauProductEnum.TableauServerOnPremise, 100);
            var connection = row.TryConnection(null);
            Assert.True(connection.IsSuccess, connection.Message);
            var synchronize = row.DatabaseSupport.GetSynchronizeModel(new SynchronizeParameters
            {
                DatabaseRow = row, DbSynchLocker = new Locker(), CustomFieldsSupport = new NoCustomFields(), IsDbAdded = true
            });

            // Objects are not read first; only the first columns query runs, on the row's
            // TableRows as they stand after connecting.
            var result = synchronize.GetColumns(synchronize.Commands.ColumnsQuery().First(), row.TableRows);

            // The GraphQL errors come back with status 200, yet the columns step still reports
            // failure rather than an empty success.
            Assert.False(result.WasSuccesfull);
        }

        [Fact]
        public void Ssrs_ImportsAReportOnTwoDataSets_AndItsLineageFromBothOnce()
        {
            // The ReportServer namespace in which each SOAP response element is declared.
            const string ns = "http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer";
            // A report definition with one SQL data source and two datasets, Orders and Customers,
            // each selecting id from the table of the same name.
            string rdl = "<Report xmlns=\"http://schemas.microsoft.com/sqlserver/reporting/2016/01/reportdefinition\"><DataSources><DataSource Name=\"DS1\"><ConnectionProperties>"
                + "<DataProvider>SQL</DataProvider><ConnectString>Data Source=sql1;Initial Catalog=Sales</ConnectString></ConnectionProperties></DataSource></DataSources><DataSets>"
                + string.Concat(new[] { "Orders", "Customers" }.Select(name => $"<DataSet Name=\"{name}\"><Query><DataSourceName>DS1</DataSourceName><CommandText>SELECT id FROM dbo.{name}</CommandText></Query></DataSet>"))
                + "</DataSets></Report>";
            // Wraps a body in a SOAP envelope whose header carries a server version number.
            string Envelope(string body) => "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Header><ServerInfoHeader xmlns=\"" + ns + "\">"
                + "<ReportServerVersionNumber>2019.150</ReportServerVersionNumber></ServerInfoHeader></s:Header><s:Body>" + body + "</s:Body></s:Envelope>";
            // Requests are routed by the SOAP operation named in the body, not by path. Any other
            // operation gets a 500 fault.
            using var server = new LocalHttpServer((method, path, body) =>
            {
                if (body.Contains("<ListChildren"))
                    return (200, Envelope($"<ListChildrenResponse xmlns=\"{ns}\"><CatalogItems><CatalogItem><ID>r1</ID><Name>Sales</Name><Path>/Sales</Path><TypeName>Report</TypeName></CatalogItem></CatalogItems></ListChildrenResponse>"));
                if (body.Contains("<GetPermissions"))
                    return (200, Envelope($"<GetPermissionsResponse xmlns=\"{ns}\"><Permissions><Operation>Read Properties</Operation><Operation>Read Report Definition</Operation></Permissions></GetPermissionsResponse>"));
                // The report definition is returned base64-encoded in Definition.
                if (body.Contains("<GetItemDefinition"))
                    return (200, Envelope($"<GetItemDefinitionResponse xmlns=\"{ns}\"><Definition>{Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(rdl))}</Definition></GetItemDefinitionResponse>"));
                if (body.Contains("<GetItemDataSources"))
                    return (200, Envelope($"<GetItemDataSourcesResponse xmlns=\"{ns}\"><DataSources><DataSource><Name>DS1</Name><DataSourceDefinition><Extension>SQL</Extension><ConnectString>Data Source=sql1;Initial Catalog=Sales</ConnectString></DataSourceDefinition></DataSource></DataSources></GetItemDataSourcesResponse>"));
                return (500, Envelope("<s:Fault><faultcode>s:Client</faultcode><faultstring>unknown</faultstring></s:Fault>"));
            }) { ContentType = "text/xml; charset=utf-8" };
            // Host is the SOAP endpoint and Param1 the portal URL on the same server; password
            // authentication is chosen.
            var row = new DatabaseRow(SharedDatabaseTypeEnum.DatabaseType.SSRS)
            {
                Name = "reports", Host = server.BaseUrl + "/ReportServer/ReportService2010.asmx", Param1 = server.BaseUrl + "/Reports", User = "user", Password = "pw",
                SelectedAuthenticationType = AuthenticationType.AuthenticationTypeEnum.Password
            };
            row.Filter.SetRulesFromXml(Filter("Report", "Dataset"));

            var (objects, _, synchronize) = Import(row);
            // Lineage runs with StaticData.UnitOfWork set to a proxy with no canned answers, so
            // each list it asks for is empty and each other object is null.
            StaticData.UnitOfWork = Repository(new());
            try
            {
                // Both datasets come before Sales, because the names sort by type text and DATASET
                // sorts before REPORT.
                Assert.Equal(new[] { "DATASET Customers", "DATASET Orders", "REPORT Sales" }, Names(objects));
                // One process of the report, with a flow from each of its datasets.
                Assert.Equal("Orders,Customers -> Sales,Sales", Flows(synchronize, objects));
            }
            finally
            {
                // Set back to null, whatever it held before this test.
                StaticData.UnitOfWork = null;
            }
        }

        [Fact]
        public void OpenLineage_ImportsTheJobAndDatasetsOfACompletedRun_AndTheirLineage()
        {
            // One COMPLETE event: job copy_orders reads orders and customers and writes
            // orders_copy. Its columnLineage maps total from orders.total and customer from
            // customers.name.
            const string run = "{\"eventType\":\"COMPLETE\",\"run\":{\"runId\":\"r1\"},\"job\":{\"namespace\":\"shop\",\"name\":\"copy_orders\"},"
                + "\"inputs\":[{\"namespace\":\"postgres://127.0.0.1:5432\",\"name\":\"shop.public.orders\",\"facets\":{\"schema\":{\"fields\":[{\"name\":\"total\",\"type\":\"numeric\"}]}}},"
                + "{\"namespace\":\"postgres://127.0.0.1:5432\",\"name\":\"shop.public.customers\",\"facets\":{\"schema\":{\"fields\":[{\"name\":\"name\",\"type\":\"text\"}]}}}],"
                + "\"outputs\":[{\"namespace\":\"postgres://127.0.0.1:5432\",\"name\":\"shop.public.orders_copy\",\"facets\":{\"schema\":{\"fields\":[{\"name\":\"total\",\"type\":\"numeric\"},{\"name\":\"customer\",\"type\":\"text\"}]},"
                + "\"columnLineage\":{\"fields\":{\"total\":{\"inputFields\":[{\"namespace\":\"postgres://127.0.0.1:5432\",\"name\":\"shop.public.orders\",\"field\":\"total\"}]},"
                + "\"customer\":{\"inputFields\":[{\"namespace\":\"postgres://127.0.0.1:5432\",\"name\":\"shop.public.customers\",\"field\":\"name\"}]}}}}}]}";
            // Two runs of the job writing the same output, their events as the repository holds them.
            var events = new[] { "r1", "r2" }.SelectMany(runId => new[] { "START", "COMPLETE" }
                .Select(type => new OpenLineageEvents { RunId = runId, EventType = type, JobNamespace = "shop", JobName = "copy_orders", EventData = run })).ToArray();
            // The row has no host or credentials, because the events come from the repository, not
            // from a server.
            var row = new DatabaseRow(SharedDatabaseTypeEnum.DatabaseType.OpenLineage) { Name = "lineage" };
            row.Filter.SetRulesFromXml(Filter("StoredProcedure", "Table", "View"));
            // The same dictionary is filled inside the work below and passed to OnRepository. The
            // proxy's GetDataByTable therefore sees ids stored after the proxy was made.
            var stored = new Dictionary<int, List<ColumnObject>>();

            // Import and Flows both run inside OnRepository, where the program's concurrent units
            // of work read the four events.
            var (objects, flows) = OnRepository(events, () =>
            {
                var (imported, columns, synchronize) = Import(row);
                // The import writes the objects and their columns before the lineage, and the repository numbers them.
                foreach (var (objectRow, id) in imported.Select((x, i) => (x, i + 1)))
                {
                    // Ids are 1-based positions in the imported list, so four objects get ids 1 to
                    // 4. Each id is stored with the columns whose TableExternalId is that object's
                    // external id.
                    objectRow.ObjectId = id;
                    stored[id] = columns.Where(x => x.TableExternalId == objectRow.ExternalId).Select(x => new ColumnObject { Name = x.Name }).ToList();
                }
                return (imported, Flows(synchronize, imported));
            }, stored);

            // Each dataset and the job appear once, although the events hold two runs of the job.
            Assert.Equal(new[] { "INPUT_DATASET shop.public.customers", "INPUT_DATASET shop.public.orders", "JOB copy_orders", "OUTPUT_DATASET shop.public.orders_copy" }, Names(objects));
            // Each run's process from each input, with one flow a column.
            Assert.Equal("shop.public.customers -> shop.public.orders_copy name>customer; shop.public.customers -> shop.public.orders_copy name>customer; "
                + "shop.public.orders -> shop.public.orders_copy total>total; shop.public.orders -> shop.public.orders_copy total>total", flows);
        }

        [Fact]
        public void Hevo_ListsThePipelinesOfTheAccount()
        {
            // Two pipelines, 7 active and 9 paused, in one response with an empty pagination
            // object.
            using var server = new LocalHttpServer((method, path, body) => path.StartsWith("/api/public/v2.0/pipelines")
                ? (200, "{\"data\":[{\"id\":7,\"status\":\"ACTIVE\"},{\"id\":9,\"status\":\"PAUSED\"}],\"pagination\":{}}")
                : (404, "{}"));
            var row = new DatabaseRow(SharedDatabaseTypeEnum.DatabaseType.Hevo) { User = "key", Password = "secret", Host = server.BaseUrl };

            // The paused pipeline is listed as well as the active one, each by its id.
            Assert.Equal(new[] { "7", "9" }, row.GetDatabases(null));
            // Basic authentication: user and password joined by a colon, taken as ASCII bytes and
            // base64-encoded. Single also checks that exactly one request was made.
            Assert.Equal("Basic " + System.Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("key:secret")), server.Requests.Single().Headers["Authorization"]);
        }

        [Fact]
        public void ApacheAtlas_ImportsHiveTablesWithTheirColumns_AndTheLineageOfAProcessTypeWithoutRelationships()
        {
            // Fixed GUIDs for the database, the two tables, the column and the process. Each is
            // used both in the search results and in the entity routes.
            const string db = "00000000-0000-0000-0000-0000000000d1", orders = "00000000-0000-0000-0000-0000000000a1",
                copy = "00000000-0000-0000-0000-0000000000a2", id = "00000000-0000-0000-0000-0000000000c1", process = "00000000-0000-0000-0000-0000000000e1";
            // Each entity's relationship attributes are given as raw JSON members; orders_copy has
            // none.
            var entities = new (string Guid, string Type, string Name, string Relationships)[]
            {
                (db, "hive_db", "shop", $"\"tables\":[{{\"guid\":\"{orders}\"}},{{\"guid\":\"{copy}\"}}]"),
                (orders, "hive_table", "orders", $"\"columns\":[{{\"guid\":\"{id}\"}}]"),
                (copy, "hive_table", "orders_copy", ""),
                (id, "hive_column", "id", $"\"table\":{{\"guid\":\"{orders}\"}}"),
                (process, "hive_process", "copy orders", $"\"inputs\":[{{\"guid\":\"{orders}\"}}],\"outputs\":[{{\"guid\":\"{copy}\"}}]")
            };
            // The process type comes without relationshipAttributeDefs.
            string Def(string name, string superType) => $"{{\"name\":\"{name}\",\"serviceType\":\"hive\",\"superTypes\":[\"{superType}\"],\"attributeDefs\":[]"
                + (superType == "Process" ? "}" : ",\"relationshipAttributeDefs\":[]}");
            // The quick search returns every entity when offset=0 is in the query and an empty
            // object for any other offset.
            using var server = new LocalHttpServer((method, path, body) =>
            {
                // Routes on the path without its query string, so the search and entity routes
                // match whatever parameters are appended.
                string route = path.Split('?')[0];
                if (route == "/api/atlas/admin/version")
                    return (200, "{\"Version\":\"2.3.0\"}");
                if (route == "/api/atlas/v2/types/typedefs")
                    return (200, "{\"entityDefs\":[" + string.Join(",", Def("hive_db", "Asset"), Def("hive_table", "DataSet"), Def("hive_column", "DataSet"), Def("hive_process", "Process")) + "]}");
                if (route == "/api/atlas/v2/search/quick")
                    return (200, path.Contains("offset=0") ? "{\"searchResults\":{\"entities\":[" + string.Join(",", entities.Select(x => $"{{\"guid\":\"{x.Guid}\",\"typeName\":\"{x.Type}\"}}")) + "]}}" : "{}");
                // Any other path is read as an entity fetch by GUID. An unknown GUID gives the
                // default tuple, whose null Guid yields 404.
                var entity = entities.FirstOrDefault(x => route == "/api/atlas/v2/entity/guid/" + x.Guid);
                return entity.Guid == null ? (404, "{}")
                    : (200, $"{{\"entity\":{{\"guid\":\"{entity.Guid}\",\"typeName\":\"{entity.Type}\",\"attributes\":{{\"name\":\"{entity.Name}\"}},\"relationshipAttributes\":{{{entity.Relationships}}}}}}}");
            });
            // The port comes from the server URL. Param2, Param3 and Param4 hold the served
            // service type hive, the type hive_db and the database name shop.
            var row = new DatabaseRow(SharedDatabaseTypeEnum.DatabaseType.ApacheAtlas)
            {
                Name = "shop", Host = "http://127.0.0.1", Port = new System.Uri(server.BaseUrl).Port, User = "admin", Password = "admin", SSLType = "None",
                Param2 = "hive", Param3 = "hive_db", Param4 = "shop"
            };
            // Only tables are included, so the database, column and process entities are not
            // listed as objects.
            row.Filter.SetRulesFromXml(Filter("Table"));

            var (objects, columns, synchronize) = Import(row);

            Assert.Equal(new[] { "TABLE orders", "TABLE orders_copy" }, Names(objects));
            Assert.Equal(("orders", "id"), columns.Select(x => (x.TableName, x.Name)).Single());
            // GetDataLineage is given no cache here. The one process still yields one lineage,
            // ending at orders_copy.
            var lineage = Assert.Single(synchronize.GetDataLineage(null, CancellationToken.None));
            Assert.Equal("orders_copy", lineage.OutflowRows.Single().ObjectName);
        }

        [Fact]
        public void OpenApi_WithNoOperationKindsChosen_ImportsAnOperationWithAContentParameterAndAnAllOfCycle()
        {
            // A schema that lists itself among its allOf members, used by the response's schema.
            var audited = new OpenApiSchema { Type = "object", Reference = new OpenApiReference { Id = "Audited", Type = ReferenceType.Schema } };
            // The schema contains itself in AllOf, a cycle that column reading has to stop on for
            // the import to finish.
            audited.AllOf.Add(audited);
            audited.Properties["changedBy"] = new OpenApiSchema { Type = "string" };
            // Order gets changedBy from Audited through AllOf, beside its own id property.
            var order = new OpenApiSchema { Type = "object", AllOf = { audited }, Properties = { ["id"] = new OpenApiSchema { Type = "integer" } } };
            var document = new OpenApiDocument
            {
                Paths = new OpenApiPaths
                {
                    ["/orders"] = new OpenApiPathItem
                    {
                        Operations =
                        {
                            [OperationType.Get] = new OpenApiOperation
                            {
                                OperationId = "listOrders",
                                // The filter parameter is described by a content map, so it has no schema.
                                Parameters =
                                {
                                    new OpenApiParameter { Name = "filter", In = ParameterLocation.Query, Content = { ["application/json"] = new OpenApiMediaType { Schema = order } } },
                                    new OpenApiParameter { Name = "limit", In = ParameterLocation.Query, Schema = new OpenApiSchema { Type = "integer" } }
                                },
                                Responses = new OpenApiResponses { ["200"] = new OpenApiResponse { Content = { ["application/json"] = new OpenApiMediaType { Schema = order } } } }
                            }
                        }
                    }
                }
            };
            // The OpenAPI document is handed over in Tag, so no server is involved.
            var row = new DatabaseRow(SharedDatabaseTypeEnum.DatabaseType.OpenAPI) { Name = "shop", Tag = document };
            row.Filter.SetRulesFromXml(Filter("Table", "Connection"));

            var (objects, columns, _) = Import(row);

            // The single GET operation becomes one object.
            Assert.Single(objects);
            // limit comes from the parameter that has a plain schema; changedBy can only be
            // reached through the order schema's AllOf, which both the content parameter and the
            // response use.
            Assert.Contains(columns, x => x.Name == "limit");
            Assert.Contains(columns, x => x.Name == "changedBy");
        }

        /// <summary>
        /// The proxy answers from answers by method name. When calls is given, the test can read
        /// afterwards which methods were invoked.
        /// </summary>
        private static IUnitOfWork Repository(Dictionary<string, object> answers, List<string> calls = null)
        {
            var repository = DispatchProxy.Create<IUnitOfWork, RepositoryInMemory>();
            ((RepositoryInMemory)(object)repository).Answers = answers;
            ((RepositoryInMemory)(object)repository).Calls = calls ?? new();
            return repository;
        }

        [Fact]
        public void LinkedSourceWithAPortOnItsServer_FindsTheDocumentationOnThatPort()
        {
            // The repository documents the database "shop" on host db1 twice, on two ports.
            var repository = Repository(new()
            {
                [nameof(Brivitro.Data.DataAccess.LocalDatabase.Repositories.IDatabaseRepository.GetDataByName)] = new List<Brivitro.Model.Data.Documentations.DocumentationObject>
                {
                    new() { DatabaseId = 3, Name = "shop", Host = "db1", Type = "POSTGRESQL", Port = 5432 },
                    new() { DatabaseId = 4, Name = "shop", Host = "db1", Type = "POSTGRESQL", Port = 5433 }
                }
            });
            // The server value gives its port after a colon, 5433.
            var linkedSource = new LinkedSourceRow
            {
                ConnectionDetails = Brivitro.App.Helpers.LinkedSources.LinkedSourcesHelper.GetConnectionDetails("Server=db1:5433;Database=shop")
            };
            // The current unit of work is kept and put back in finally, so the proxy does not
            // outlive this test.
            var unitOfWork = StaticData.UnitOfWork;
            StaticData.UnitOfWork = repository;
            try
            {
                // Of the two documentations of shop on db1, the one on port 5433, id 4, is found.
                Assert.Equal(4, Brivitro.App.Helpers.LinkedSources.LinkedSourcesHelper.FindSourceDatabase(linkedSource));
            }
            finally
            {
                StaticData.UnitOfWork = unitOfWork;
            }
        }

        [Fact]
        public void Hevo_SourceDatabaseWithTwoTablesOfTheSameNameInOtherSchemas_GivesTheLineageOfTheInputObject()
        {
            // Routes on the path without its query string. Pipeline 7 moves a MYSQL source named
            // shop-db to a Snowflake destination and has one object, orders.
            using var server = new LocalHttpServer((method, path, body) => path.Split('?')[0] switch
            {
                "/api/public/v2.0/pipelines" => (200, "{\"data\":[{\"id\":7,\"status\":\"ACTIVE\"}],\"pagination\":{}}"),
                "/api/public/v2.0/pipelines/7" => (200, "{\"data\":{\"id\":7,\"status\":\"ACTIVE\",\"source\":{\"name\":\"shop-db\",\"type\":\"MYSQL\"},\"destination\":{\"name\":\"dwh\",\"type\":\"SNOWFLAKE\"}}}"),
                "/api/public/v2.0/pipelines/7/objects" => (200, "{\"data\":[{\"name\":\"orders\"}],\"pagination\":{}}"),
                "/api/public/v2.0/pipelines/7/event-types" => (200, "{\"data\":[],\"pagination\":{}}"),
                _ => (404, "{}")
            });
            var row = new DatabaseRow(SharedDatabaseTypeEnum.DatabaseType.Hevo) { Name = "7", User = "key", Password = "secret", Host = server.BaseUrl };
            // Only Hevo sources are included.
            row.Filter.SetRulesFromXml(Filter("HevoSources"));
            // The source's documented database holds "orders" in two schemas.
            var repository = Repository(new()
            {
                [nameof(Brivitro.App.Data.MetadataServer.Repositories.ITableDB.GetObjectsByLinkedSourceId)] = new List<Brivitro.Model.Data.Tables.Tables.TableObject>
                {
                    new() { Id = 11, Schema = "sales", Name = "orders" }, new() { Id = 12, Schema = "archive", Name = "orders" }
                }
            });
            var unitOfWork = StaticData.UnitOfWork;
            StaticData.UnitOfWork = repository;
            try
            {
                var (objects, _, synchronize) = Import(row);
                // The linked source named shop-db, like the pipeline's source, is added after
                // Import and before Flows, so only the lineage step sees it.
                row.LinkedSourceRows.Add(new LinkedSourceRow(5) { Name = "shop-db" });

                Assert.Equal(new[] { "HEVO_SOURCE orders" }, Names(objects));
                // One flow from orders to orders, although the documented source holds orders in
                // both the sales and the archive schema.
                Assert.Equal("orders -> orders", Flows(synchronize, objects));
            }
            finally
            {
                StaticData.UnitOfWork = unitOfWork;
            }
        }

        [Fact]
        public void Lineage_CancelledWhileItsObjectFlowsAreSynchronized_StopsWithoutMarkingTheStoredFlowsForDeletion()
        {
            // The table's process and its flow from another object, as the repository holds them from the last import.
            var storedFlow = new DataFlowRow
            {
                Id = 20, ProcessId = 10, ProcessorId = 1, ObjectId = 2, Source = UserTypeEnum.UserType.Import,
                Direction = FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)
            };
            // Collects every repository method invoked during synchronization; checked below for
            // SoftDelete.
            var calls = new List<string>();
            // Stored process 10 of table 1 and its inflow 20. The process-id lookup is answered
            // with an empty BindingList, because an unanswered BindingList return would be null.
            var repository = Repository(new()
            {
                [nameof(Brivitro.App.Data.MetadataServer.Repositories.IDataProcessesDB.GetProcessesByProcessors)] = new List<DataProcessRow>
                {
                    new() { Id = 10, ParentId = 1, ParentObjectType = SharedObjectTypeEnum.ObjectType.Table, Name = "Default process", Source = UserTypeEnum.UserType.Import }
                },
                [nameof(Brivitro.App.Data.MetadataServer.Repositories.IDataFlowsDB.GetFlowsByProcessors)] = new System.ComponentModel.BindingList<DataFlowRow> { storedFlow },
                [nameof(Brivitro.App.Data.MetadataServer.Repositories.IDataFlowsDB.GetFlowsByProcessIdsArray)] = new System.ComponentModel.BindingList<DataFlowRow>()
            }, calls);
            // The table as imported now, id 1 and marked to synchronize, the parent of the stored
            // process.
            var table = new ObjectRow { ObjectId = 1, ExternalId = "orders", Type = SharedObjectTypeEnum.ObjectType.Table, ToSynchronize = true };
            // The newly read process has the same name and parent as the stored one, given by
            // external id instead of id.
            var process = new DataProcessRow { Name = "Default process", ParentExternalId = "orders", ParentObjectType = SharedObjectTypeEnum.ObjectType.Table };
            using var cancellation = new CancellationTokenSource();
            // The token is already cancelled when Synchronize is called.
            cancellation.Cancel();
            // Handling is set to ThrowAlways for the run and cleared again in finally.
            GeneralHandlingSupport.OverrideHandlingMethod = HandlingMethodEnumeration.HandlingMethod.ThrowAlways;
            try
            {
                var result = new DataLineageSynchronizer(true, true, false, repository).Synchronize(new List<DataProcessRow> { process },
                    new DatabaseRow(SharedDatabaseTypeEnum.DatabaseType.SqlServer) { Id = 1 }, new[] { table }, true, cancellation.Token);

                // Cancellation still reports success, with no flows to delete and no SoftDelete
                // call, so stored flow 20 is left as it was.
                Assert.True(result.Success);
                Assert.Empty(result.FlowsToDelete);
                Assert.DoesNotContain(nameof(Brivitro.App.Data.MetadataServer.Repositories.IDataFlowsDB.SoftDelete), calls);
            }
            finally
            {
                GeneralHandlingSupport.OverrideHandlingMethod = null;
            }
        }
    }
}
