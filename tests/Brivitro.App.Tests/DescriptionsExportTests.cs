/*
 * Checks the export of descriptions to a source as comments. An Oracle source reaches the
 * repository, a blob storage source finishes with a result and no error, and a Tableau source
 * whose table comes from an extract receives no PUT request. The repository is a DispatchProxy
 * whose interface getters return more proxies of the same class. Tableau's REST and metadata APIs
 * are answered by a LocalHttpServer, so neither a database nor a Tableau server is needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Data.MetadataServer.Repositories;
using Brivitro.App.DatabasesSupport;
using Brivitro.App.Tools.Export;
using Brivitro.Connectors.Tests;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.TableauConnector;
using Xunit;
using DatabaseType = Brivitro.Shared.Enums.SharedDatabaseTypeEnum.DatabaseType;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// Exporting descriptions back to a source, behind the licence and the repository's sign-in. No PostgreSQL or
    /// MySQL comments exporter is in the program, so the test databases cannot take them.
    /// </summary>
    [Collection(nameof(StaticData))]
    public class DescriptionsExportTests
    {
        /// <summary>
        /// The repository holding one Tableau database table of the documentation, with one described column.
        /// </summary>
        public class OneTableauTable : DispatchProxy
        {
            /// <summary>
            /// Answers every repository call of the export. Interface getters chain to new proxies,
            /// and the table and column reads each return one fixed row. Any other call gets a new
            /// instance of its return type, such as 0 or false.
            /// </summary>
            protected override object Invoke(MethodInfo method, object[] args)
            {
                var type = method.ReturnType;
                if (method.Name.StartsWith("get_") && type.IsInterface)
                    return DispatchProxy.Create(type, typeof(OneTableauTable));
                if (method.Name == nameof(ITableDB.GetTablesByDatabase))
                    return new List<TableByDatabaseIdObject> { new() { Id = 7, ExternalId = "t1", Name = "orders" } };
                if (method.Name == nameof(IColumnsRepository.GetDataByTable))
                    return new List<ColumnObject> { new() { ColumnId = 70, ExternalId = "c1", Name = "id", Description = "Order number" } };
                return Activator.CreateInstance(type);
            }
        }

        [Fact]
        public void OracleSource_ExportsThroughItsCommentsExporter_AndASourceWithoutOne_WritesNothing()
        {
            try
            {
                // The repository is made to fail, so the test can tell whether the exporter
                // reaches it.
                CommandsFileTests.UseUnreachableRepository();

                // The comments exporter starts from the documentation's descriptions in the repository.
                var exception = Assert.ThrowsAny<Exception>(() => DatabaseSupportFactory.GetDatabaseSupport(DatabaseType.OracleEBS, false)
                    .ExportExtendedPropertiesOrComments(new BackgroundProcessingWorker(), "Data Source=127.0.0.1:1/XE;User Id=u;Password=p", 1, null, null));
                // A message matching the repository failure, and not an Oracle connection error,
                // shows how far the Oracle path got.
                Assert.Matches(CommandsFileTests.RepositoryFailure, exception.Message);

                var worker = new BackgroundProcessingWorker();
                // Blob storage has no comments exporter, and the null connection string is
                // accepted.
                DatabaseSupportFactory.GetDatabaseSupport(DatabaseType.AzureBlobStorage, false).ExportExtendedPropertiesOrComments(worker, null, 1, null, null);
                // The worker ends with a result and no error, so a source without an exporter
                // completes quietly.
                Assert.True(worker.HasResult);
                Assert.False(worker.HasError);
            }
            finally
            {
                CommandsFileTests.ForgetRepository();
            }
        }

        [Fact]
        public void TableauSource_WritesNoDescriptionToATableOfAnExtract()
        {
            // The metadata API answers the fields the query asks for; the table is read from a Tableau extract.
            using var server = new LocalHttpServer((method, path, body) => path switch
            {
                "/api/2.4/serverinfo" => (200, "{\"serverInfo\":{\"restApiVersion\":\"3.19\"}}"),
                "/api/3.19/auth/signin" => (200, "{\"credentials\":{\"token\":\"tok\",\"site\":{\"id\":\"s1\",\"contentUrl\":\"sales\"},\"user\":{\"id\":\"u1\"}}}"),
                "/api/metadata/graphql" => (200, "{\"data\":{\"databaseTables\":[{\"id\":\"t1\",\"name\":\"orders\",\"luid\":\"tl1\","
                    + (body.Contains("connectionType") ? "\"connectionType\":\"hyper\"," : "") + "\"columns\":[{\"id\":\"c1\",\"name\":\"id\",\"luid\":\"cl1\"}]}]}}"),
                _ => (200, "{}")
            });
            // The export reads StaticData.UnitOfWork, so the proxy is installed before the call
            // and cleared in finally.
            StaticData.UnitOfWork = DispatchProxy.Create<IUnitOfWork, OneTableauTable>();
            try
            {
                var worker = new BackgroundProcessingWorker();
                DatabaseSupportFactory.GetDatabaseSupport(DatabaseType.TableauReporting, false).ExportExtendedPropertiesOrComments(worker,
                    new TableauConnectionString(server.BaseUrl, "sales", "ann", "pw", null, false).ToString(), 1, null, null);

                Assert.False(worker.HasError);
                // No PUT request at all: nothing is written for the described column c1 of the
                // extract's table.
                Assert.DoesNotContain(server.Requests, request => request.Method == "PUT");
            }
            finally
            {
                StaticData.UnitOfWork = null;
            }
        }
    }
}
