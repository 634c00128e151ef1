using System;
using System.Linq;
using System.Windows.Forms;
using Autofac;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Core.Tools.Exceptions;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Forms;
using Brivitro.App.Tools;
using Brivitro.Data.Commands.Enums;
using Brivitro.Helpers.Threading;
using Brivitro.Import.ImportFilter;
using Brivitro.Import.Models.Synchronization;
using Brivitro.Import.SourcesSupports.Factories;
using Brivitro.Import.Tools;
using Brivitro.SQLServerExpressInstaller.Tests;
using Brivitro.Shared.Enums;
using Brivitro.Tests.Shared;
using Xunit;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// Documenting a source from the import screen of "Add database", as the program runs it after the sign-in: the
    /// repository is on SQL Server, which cannot run here, so the import ends where the repository is first reached.
    /// </summary>
    [Collection(nameof(StaticData))]
    public class ImportScreenTests : IClassFixture<XvfbDisplay>
    {
        public ImportScreenTests()
        {
            // As the sign-in leaves it: the repository's commands and unit of work are set, but nothing listens on port 1.
            const string repository = "Server=127.0.0.1,1;Database=Brivitro;User Id=sa;Password=x;Connect Timeout=2;TrustServerCertificate=true";
            BrivitroDesktopController.RegisterServices();
            MainWindowTests.SignIn(repository);
        }

        /// <summary>The screen as "Add database" opens it, filled in as a user would.</summary>
        private static ConnectAndSynchForm OpenScreen(SharedDatabaseTypeEnum.DatabaseType type, TestDatabase database)
        {
            var form = new ConnectAndSynchForm(new DatabaseRow { DatabaseClass = SharedDatabaseClassEnum.DatabaseClass.Database }, exceptionHandler: new NoHandlingHandler());
            T Field<T>(string name) where T : Control => (T)form.Controls.Find(name, true).Single();
            var typeComboBox = Field<ComboBox>("typeComboBox");
            typeComboBox.SelectedIndex = typeComboBox.Items.IndexOf(SharedDatabaseTypeEnum.TypeToStringForDisplay(type));
            Field<TextBox>("hostTextBox").Text = database.Host;
            Field<TextBox>("portTextBox").Text = database.Port.ToString();
            Field<TextBox>("userTextBox").Text = database.User;
            Field<TextBox>("passwordTextBox").Text = database.Password;
            Assert.False(form.ConnectSource(), "no database chosen yet");
            var databaseComboBox = Field<ComboBox>("databaseComboBox");
            Assert.Contains(database.Database, databaseComboBox.Items.Cast<string>());
            databaseComboBox.Text = database.Database;
            Assert.True(form.ConnectSource());
            return form;
        }

        /// <summary>
        /// The repository's first write, adding or updating the documentation, fails: its server (SQL Server) is not there.
        /// </summary>
        private static void StopsAtTheRepository(Func<bool> import)
        {
            var exception = Assert.ThrowsAny<Exception>(() => import());
            Assert.Matches(CommandsFileTests.RepositoryFailure, exception.ToString());
        }

        /// <summary>
        /// The reader of an import, with the custom fields SynchronizeDatabase loads (none chosen).
        /// </summary>
        private static Data.SynchronizeDatabaseQuery Reader(Synchronization.DocumentationImport import)
        {
            var parameters = import.CreateSynchronizeParameters(null, true);
            parameters.CustomFieldsSupport = new DataProcessing.CustomFields.BaseCustomFieldsSupport();
            return import.DatabaseSupport.GetSynchronizeModel(parameters);
        }

        [Fact]
        public void PostgreSql_IsListedPerSchema_ReadWithColumnsAndKeys_AndTheImportStopsAtTheRepository()
        {
            using var form = OpenScreen(SharedDatabaseTypeEnum.DatabaseType.PostgreSql, TestDatabase.PostgreSql);
            var import = form.DocumentationImport;
            var schema = import.DatabaseRow.ImportSchemas.Single(x => x.SchemaImportObjectType == SchemaImportObjectType.NoType);
            Assert.Equal(("public", 2, 1), (schema.SchemaName, schema.ImportSchemaTypes.Single(x => x.FilterObjectType == FilterObjectTypeEnum.FilterObjectType.Table).Count,
                schema.ImportSchemaTypes.Single(x => x.FilterObjectType == FilterObjectTypeEnum.FilterObjectType.View).Count));

            // Every type of the public schema is chosen; the import reaches the repository and stops there.
            StopsAtTheRepository(() => form.ImportDocumentation(new BackgroundWorkerManager(null)));
            Assert.Contains(import.DatabaseRow.Filter.Rules, x => x.RuleSource == FilterRuleSource.Schema && x.Schema == "public"
                && x.ObjectType == FilterObjectTypeEnum.FilterObjectType.Table && x.RuleType == FilterRuleType.Include);
            Assert.False(form.Imported);

            // The import's reader with that filter, called as the orchestrator calls it around the repository's writes.
            var model = Reader(import);
            Assert.NotNull(model.GetServerTime());
            var rows = model.Commands.GetObjectsQuery().SelectMany(query => model.GetObjects(query).SynchronizationObjects)
                .Select(x => ObjectRowFactory.CreateObjectRow(x, null, false, import.DatabaseRow.Type)).ToList();
            Assert.Equal(new[] { "big_orders", "customers", "orders" }, rows.Where(x => SharedObjectTypeEnum.IsTableLikeObject(x.ObjectTypeValue)).Select(x => x.Name).OrderBy(x => x));
            var columns = model.Commands.ColumnsQuery().SelectMany(query => model.GetColumns(query, rows).SynchronizationColumns).ToList();
            Assert.Contains(columns, x => x.TableName == "customers" && x.Name == "email");
            Assert.Contains(model.Commands.RelationsQuery().SelectMany(query => model.GetRelations(query, rows).SynchronizationRelations),
                x => x.FkTableName == "orders" && x.RefTableName == "customers" && x.FkColumn == "customer_id");
            Assert.Contains(model.Commands.UniqueConstraintsQuery().SelectMany(query => model.GetUniqueConstraints(query, rows).SynchronizationConstraints),
                x => x.Name == "customers_email_key" && x.ColumnName == "email");
        }

        [Fact]
        public void MariaDb_IsListedAsOneServerLevelEntry_WhoseTypesBecomeFiltersWithoutSchema()
        {
            using var form = OpenScreen(SharedDatabaseTypeEnum.DatabaseType.MariaDb, TestDatabase.MariaDb);
            var import = form.DocumentationImport;
            Assert.Equal(SchemaImportObjectType.ServerLevelObjects, import.DatabaseRow.ImportSchemas.Single().SchemaImportObjectType);

            StopsAtTheRepository(() => form.ImportDocumentation(new BackgroundWorkerManager(null)));
            Assert.Contains(import.DatabaseRow.Filter.Rules, x => x.RuleSource == FilterRuleSource.DatabaseImportFilters && x.Schema == string.Empty
                && x.ObjectType == FilterObjectTypeEnum.FilterObjectType.View);
            var model = Reader(import);
            Assert.Equal(new[] { "big_orders", "customers", "orders" },
                model.Commands.GetObjectsQuery().Where(query => query.ObjectType != FilterObjectTypeEnum.FilterObjectType.StoredProcedure && query.ObjectType != FilterObjectTypeEnum.FilterObjectType.Function)
                    .SelectMany(query => model.GetObjects(query).SynchronizationObjects).Select(x => x.Name).OrderBy(x => x));
        }

        /// <summary>
        /// One source type of each family of supports: the program's factory gives it a support of that type, and the
        /// import library's factory connects it.
        /// </summary>
        [Theory]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.PostgreSql)]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.Redshift)]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.HiveMetastorePostgreSQL)]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.MariaDb)]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.SqlServer)]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.AzureSqlDataWarehouse)]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.Snowflake)]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.Oracle)]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.Db2ForIBMiBigQuery)]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.SapAse)]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.NetSuite)]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.SsasMultidimensional)]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.MongoDB)]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.Cassandra)]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.HiveMetastoreMySQL)]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.DBT)]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.Cloudera)]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.TableauReporting)]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.PowerBiReportsAndDataset)]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.SharePointLists)]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.FileInputTables)]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.AmazonS3File)]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.FTP_SFTP)]
        public void ADocumentationsType_ReachesBothFactories(SharedDatabaseTypeEnum.DatabaseType type)
        {
            var import = new Synchronization.DocumentationImport(new DatabaseRow(type), new NoHandlingHandler());
            Assert.Equal(SharedDatabaseTypeEnum.TypeToString(type), import.DatabaseSupport.TypeValue);
            Assert.NotNull(ConnectionsSupportFactory.GetConnectionsSupport(type));
        }

        /// <summary>A Fabric subtype's version check gives its own type, the one Connect records for the documentation.</summary>
        [Theory]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.MsFabricDataFactory)]
        [InlineData(SharedDatabaseTypeEnum.DatabaseType.MsFabricRealTimeAnalytics)]
        public void AFabricSubtype_ChecksItsVersionAsItsOwnType(SharedDatabaseTypeEnum.DatabaseType type)
        {
            var import = new Synchronization.DocumentationImport(new DatabaseRow(type), new NoHandlingHandler());
            Assert.Equal(type, import.DatabaseSupport.CheckVersion(null, null));
        }

        /// <summary>The screen as "Add database" opens it, with the fields of the chosen type's connection filled in.</summary>
        private static ConnectAndSynchForm FillScreen(SharedDatabaseTypeEnum.DatabaseType type, params (string Field, string Text)[] fields) =>
            FillScreen(new NoHandlingHandler(), type, fields);

        /// <summary>The filled screen with the given exception handler; null gives it the program's own, its error box.</summary>
        private static ConnectAndSynchForm FillScreen(IExceptionHandler exceptionHandler, SharedDatabaseTypeEnum.DatabaseType type, params (string Field, string Text)[] fields)
        {
            var form = new ConnectAndSynchForm(new DatabaseRow { DatabaseClass = SharedDatabaseClassEnum.DatabaseClass.Database }, exceptionHandler: exceptionHandler);
            var typeComboBox = (ComboBox)form.Controls.Find("typeComboBox", true).Single();
            typeComboBox.SelectedIndex = typeComboBox.Items.IndexOf(SharedDatabaseTypeEnum.TypeToStringForDisplay(type));
            foreach (var (field, text) in fields)
            {
                form.Controls.Find(field, true).Single().Text = text;
            }
            return form;
        }

        private static ConnectAndSynchForm OpenScreen(SharedDatabaseTypeEnum.DatabaseType type, params (string Field, string Text)[] fields)
        {
            var form = FillScreen(type, fields);
            Assert.True(form.ConnectSource());
            return form;
        }

        private static ConnectAndSynchForm ConnectInTheWindow(SharedDatabaseTypeEnum.DatabaseType type, params (string Field, string Text)[] fields) =>
            InTheWindow(() => FillScreen(type, fields), form => Assert.True(form.ConnectSource()));

        /// <summary>
        /// The filled screen shown as "Add database" shows it, on a window thread of its own, where Connect is clicked and
        /// the screen closed: Connect runs in the window's loop, as a user's click runs it. A Connect that never returns
        /// fails the test after a minute.
        /// </summary>
        private static ConnectAndSynchForm InTheWindow(Func<ConnectAndSynchForm> screen, Action<ConnectAndSynchForm> connect)
        {
            ConnectAndSynchForm form = null;
            Exception error = null;
            var window = new System.Threading.Thread(() =>
            {
                form = screen();
                form.Shown += (s, e) =>
                {
                    try { connect(form); } catch (Exception exception) { error = exception; }
                    form.Close();
                };
                form.ShowDialog();
            }) { IsBackground = true };
            window.Start();
            Assert.True(window.Join(TimeSpan.FromMinutes(1)), "Connect did not return");
            Assert.Null(error);
            return form;
        }

        /// <summary>What the import's reader reads with the filter the screen set, as the orchestrator reads it.</summary>
        private static (Data.SynchronizeDatabaseQuery Model, System.Collections.Generic.List<Brivitro.Import.Models.ObjectRow> Rows) ReadObjects(ConnectAndSynchForm form)
        {
            StopsAtTheRepository(() => form.ImportDocumentation(new BackgroundWorkerManager(null)));
            var model = Reader(form.DocumentationImport);
            return (model, model.Commands.GetObjectsQuery().SelectMany(query => model.GetObjects(query).SynchronizationObjects)
                .Select(x => ObjectRowFactory.CreateObjectRow(x, null, false, form.DocumentationImport.DatabaseRow.Type)).ToList());
        }

        [Fact]
        public void TheSchemaTree_ShowsASchemaWithItsCount_AndUntickingItLeavesItOutOfTheFilter()
        {
            using var form = OpenScreen(SharedDatabaseTypeEnum.DatabaseType.PostgreSql, TestDatabase.PostgreSql);
            var tree = form.Controls.Find("objectsTreeUserControl", true).Single().Controls.OfType<DevExpress.XtraTreeList.TreeList>().Single();
            var schema = tree.Nodes.Single(node => node.Text.StartsWith("public"));
            Assert.True(tree.CheckBoxes);
            Assert.Equal(("public (6)", "Tables (2)"), (schema.Text, schema.Nodes.First().Text));

            schema.Checked = false;
            StopsAtTheRepository(() => form.ImportDocumentation(new BackgroundWorkerManager(null)));
            Assert.DoesNotContain(form.DocumentationImport.DatabaseRow.Filter.Rules, x => x.Schema == "public");
        }

        [Fact]
        public void MariaDb_TheTypesToImportEntry_GetsTheCountsOfTheDatabase()
        {
            using var form = OpenScreen(SharedDatabaseTypeEnum.DatabaseType.MariaDb, TestDatabase.MariaDb);
            var entry = form.DocumentationImport.DatabaseRow.ImportSchemas.Single();
            Assert.Equal(new[] { "Table 2", "View 1", "StoredProcedure 1", "Function 1" }, entry.ImportSchemaTypes.Select(x => $"{x.FilterObjectType} {x.Count}"));
        }

        [Fact]
        public void PostgreSql_FunctionParameters_AreReadThroughTheImport()
        {
            using var form = OpenScreen(SharedDatabaseTypeEnum.DatabaseType.PostgreSql, TestDatabase.PostgreSql);
            var (model, rows) = ReadObjects(form);
            var parameters = model.Commands.ParametersQuery(true)
                .SelectMany(query => model.GetParameters(query, rows, model.SynchronizeParameters.ShouldSynchronizeParameters).SynchronizationParameters);
            Assert.Contains(parameters, x => x.ProcedureName == "order_count" && x.Name == "p_customer_id" && x.Datatype == "integer");
        }

        [Fact]
        public void AnSsisPackageFileAndADbtProjectFolder_DocumentedFromTheScreen_ReadTheirObjects_UpToTheRepository()
        {
            string data = AppContext.BaseDirectory;
            while (!System.IO.Directory.Exists(System.IO.Path.Combine(data, "tests", "data")))
            {
                data = System.IO.Path.GetDirectoryName(data);
            }
            data = System.IO.Path.Combine(data, "tests", "data");
            string[] Names(ConnectAndSynchForm form) => ReadObjects(form).Rows.Select(x => $"{x.TypeAsString} {x.Name}").OrderBy(x => x).ToArray();

            using var ssis = OpenScreen(SharedDatabaseTypeEnum.DatabaseType.SSIS, ("databaseComboBox", "sales"), ("param1TextBox", "DtsxPackagesFile"),
                ("param2TextBox", System.IO.Path.Combine(data, "ssis", "LoadSales.dtsx")));
            Assert.Equal(new[] { "SYNONYM LoadSales" }, Names(ssis));
            using var dbt = OpenScreen(SharedDatabaseTypeEnum.DatabaseType.DbtCore, ("databaseComboBox", System.IO.Path.Combine(data, "dbt")));
            Assert.Equal(new[] { "VIEW customers", "VIEW orders" }, Names(dbt));
        }

        /// <summary>
        /// Hevo's server refuses the key: Connect, clicked in the shown screen, shows the screen's error box (closed here as
        /// soon as it is up) and throws nothing out of the click; the screen stays open and Connect can be pressed again.
        /// </summary>
        [Fact]
        public void Hevo_WithAWrongKey_ConnectShowsTheScreensErrorBox_AndCanBePressedAgain()
        {
            using var server = new Connectors.Tests.LocalHttpServer((method, path, body) => (401, "{}"));
            var boxes = new System.Collections.Generic.List<string>();
            using var hevo = InTheWindow(() => FillScreen(null, SharedDatabaseTypeEnum.DatabaseType.Hevo, ("apiKeyTextBox", "wrong"), ("apiSecretTextBox", "secret"),
                ("hostTextBox", server.BaseUrl), ("pipelineIdTextBox", "7")), form =>
            {
                using var timer = new Timer { Interval = 100, Enabled = true };
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(x => x != form && x.Modal && x.Visible).ToList())
                    {
                        boxes.Add($"{box.Text}: {box.Controls.OfType<TextBox>().Single().Text}");
                        box.DialogResult = DialogResult.OK;
                    }
                };
                var connect = (Button)form.Controls.Find("connectSimpleButton", true).Single();
                connect.PerformClick();
                Assert.True(connect.Enabled && form.Visible);
                connect.PerformClick();
            });
            Assert.Equal(2, boxes.Count);
            Assert.All(boxes, box => Assert.StartsWith($"Error: Error while connecting to Hevo:{Environment.NewLine}Invalid credentials provided.", box));
        }

        [Fact]
        public void HevoAndCoalesce_ConnectInTheWindowWithTheirCounts_AndTheImportStopsAtTheRepository()
        {
            using var server = new Connectors.Tests.LocalHttpServer((method, path, body) => path.Split('?')[0] switch
            {
                "/api/public/v2.0/pipelines" => (200, "{\"data\":[{\"id\":7,\"status\":\"ACTIVE\"}],\"pagination\":{}}"),
                "/api/public/v2.0/pipelines/7" => (200, "{\"data\":{\"id\":7,\"source\":{\"name\":\"shop-db\",\"type\":\"MYSQL\"},\"destination\":{\"name\":\"dwh\",\"type\":\"SNOWFLAKE\"}}}"),
                "/api/public/v2.0/pipelines/7/objects" => (200, "{\"data\":[{\"name\":\"orders\"},{\"name\":\"customers\"}],\"pagination\":{}}"),
                "/api/public/v2.0/pipelines/7/event-types" => (200, "{\"data\":[{\"name\":\"orders\"}]}"),
                "/api/public/v2.0/pipelines/7/mappings/orders" => (200, "{\"data\":{\"source_schema\":{\"name\":\"orders\",\"fields\":[]},\"destination_schema\":{\"name\":\"ORDERS\",\"fields\":[]},\"field_mappings\":[]}}"),
                "/workspaces/3/nodes" => (200, "{\"data\":[{\"id\":\"6f1c2d3e-4a5b-4c6d-8e9f-0a1b2c3d4e5f\",\"name\":\"STG_ORDERS\",\"schema\":\"STAGE\",\"metadata\":{\"columns\":[]}}]}"),
                _ => (404, "{}")
            });
            // The types' own counts are not shown for these sources; their entry gets the total counted.
            string Counts(ConnectAndSynchForm form) => string.Join(", ", form.DocumentationImport.DatabaseRow.ImportSchemas.Select(x => $"{x.SchemaDisplayName} {x.ObjectsCount}"));
            // The tree's captions of the types: a name already plural stays as it is, a singular one gets its ending.
            string Captions(ConnectAndSynchForm form) => string.Join(", ", form.Controls.Find("objectsTreeUserControl", true).Single()
                .Controls.OfType<DevExpress.XtraTreeList.TreeList>().Single().Nodes.Single().Nodes.Select(x => x.Text));

            using var hevo = ConnectInTheWindow(SharedDatabaseTypeEnum.DatabaseType.Hevo, ("apiKeyTextBox", "key"), ("apiSecretTextBox", "secret"), ("hostTextBox", server.BaseUrl), ("pipelineIdTextBox", "7"));
            // Two sources, their two transformations (one for the mapped input, one unspecified), a dataset, a mapping, a destination.
            Assert.Equal("Types to import 7", Counts(hevo));
            Assert.Equal("Hevo sources, Hevo transformations, Hevo datasets, Hevo mappings, Hevo destinations", Captions(hevo));
            StopsAtTheRepository(() => hevo.ImportDocumentation(new BackgroundWorkerManager(null)));
            using var coalesce = ConnectInTheWindow(SharedDatabaseTypeEnum.DatabaseType.Coalesce, ("hostTextBox", server.BaseUrl + "/"), ("passwordTextBox", "token"),
                ("databaseComboBox", "coalesce"), ("serviceNameTextBox", "3"));
            Assert.Equal("Types to import 1", Counts(coalesce));
            Assert.Equal("Coalesce processes", Captions(coalesce));
            StopsAtTheRepository(() => coalesce.ImportDocumentation(new BackgroundWorkerManager(null)));
        }

        /// <summary>
        /// Power BI's Connect reads the import settings that come with the program, beside it (and so beside the tests),
        /// and goes on to the service's sign-in: a service principal, entered in the connection's fields as Power BI names
        /// it (its settings, its secret as the password), asks the sign-in host for a token, and the screen reports that
        /// the host cannot be reached here.
        /// </summary>
        [Fact]
        public void PowerBi_Connect_GetsPastTheImportSettingsFile_ToTheSignIn()
        {
            var handler = new Moq.Mock<Core.Tools.Exceptions.IExceptionHandler>();
            using var form = FillScreen(handler.Object, SharedDatabaseTypeEnum.DatabaseType.PowerBiReportsAndDataset, ("databaseComboBox", "Sales"),
                ("param3TextBox", "{\"AuthenticationType\": \"ServicePrincipal\", \"ServicePrincipalAuthenticationSettings\": "
                    + "{\"ClientId\": \"0f1e2d3c-4b5a-6978-8796-a5b4c3d2e1f0\", \"TenantId\": \"contoso.onmicrosoft.com\"}}"),
                ("passwordTextBox", "secret"));

            Assert.False(form.ConnectSource());
            var message = handler.Invocations.Single(x => x.Method.Name == "ShowMessageBox").Arguments;
            Assert.Equal("Connection failed", message[1]);
            Assert.DoesNotContain("ImportSettings.json", (string)message[0]);
            // Where the host can be reached, it answers with its own error (AADSTS...) for the made-up application.
            Assert.Matches(@"\(login\.microsoftonline\.com:443\)|AADSTS\d+", (string)message[0]);
        }
    }
}
