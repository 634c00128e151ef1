using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Core.Tools.Exceptions;
using Brivitro.App.Core.Tools.FilePathProvider;
using Brivitro.App.DatabasesSupport;
using Brivitro.App.Tools;
using Brivitro.App.Tools.CommandLine.ExportCommand;
using Brivitro.App.Tools.CommandLine.ImportCommand;
using Brivitro.App.Tools.CommandLine.Xml;
using Brivitro.App.Tools.CustomFields;
using Brivitro.ConfigurationFileHelperLibrary;
using Brivitro.Import.Tools.CommandLine.Common;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Scheduler;
using Brivitro.Tests.Shared;
using Microsoft.EntityFrameworkCore;
using Xunit;
using DatabaseType = Brivitro.Shared.Enums.SharedDatabaseTypeEnum.DatabaseType;
using CommandsLog = Brivitro.App.Tools.CommandLine.Tools.Log;
using XmlImport = Brivitro.App.Tools.CommandLine.Xml.Import;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// The commands file's Import and Export: the import written by the program's import-file builder and read back,
    /// and both run behind the licence check up to the repository (SQL Server, which nothing here serves: 127.0.0.1
    /// port 1).
    /// </summary>
    [Collection(nameof(StaticData))]
    public class CommandsFileTests
    {
        internal const string RepositoryFailure = "establishing a connection to SQL Server";

        internal const string UnreachableRepository = "Server=127.0.0.1,1;Database=Brivitro;User Id=sa;Password=secret;Connect Timeout=2;TrustServerCertificate=true";

        /// <summary>
        /// The file ImportCommandBuilder writes in <paramref name="folder"/> to update documentation 1 from the test
        /// database, for the repository of the login; its log goes to <paramref name="logDirectory"/>.
        /// </summary>
        internal static string WriteImportFile(DatabaseType type, TestDatabase db, string folder, string logDirectory)
        {
            LastConnectionInfo.LoginInfo = new LoginInfo { BrivitroHost = "127.0.0.1,1", BrivitroDatabase = "Brivitro", BrivitroRealLogin = "sa" };
            var row = new DatabaseRow(type, db.Database, db.Database, db.Host, db.User, db.Password, false, 1, null, null, db.Port.ToString());
            var filePathProvider = new FixedFilePathProvider(folder);
            Assert.True(ImportCommandBuilder.CreateImportCommandFile(row, false, row.Filter, new List<DocumentationCustomFieldRow>(), null, null, null, filePathProvider, logDirectory));
            return filePathProvider.Result;
        }

        private static XmlImport ReadImport(string file)
        {
            var commands = BrivitroCommandsBase.GetCommands(file, out var exception);
            Assert.Null(exception);
            return Assert.IsType<XmlImport>(Assert.Single(commands.Commands));
        }

        [Theory]
        [InlineData(DatabaseType.PostgreSql)]
        [InlineData(DatabaseType.MariaDb)]
        public void ImportCommandBuilder_WritesAFile_ThatReadsBackToTheSameConnection(DatabaseType type)
        {
            var db = type == DatabaseType.PostgreSql ? TestDatabase.PostgreSql : TestDatabase.MariaDb;
            var folder = Directory.CreateTempSubdirectory().FullName;
            try
            {
                var import = ReadImport(WriteImportFile(type, db, folder, folder));

                Assert.Equal(1, import.RepositoryDocumentationId);
                var row = new DatabaseRow();
                Assert.True(import.SourceDatabaseConnection.SetDataInDatabaseRow(row, null));
                Assert.Equal((type, db.Host, db.Port, db.User, db.Password, db.Database), (row.Type.Value, row.Host, row.Port.Value, row.User, row.Password, row.Name));
                var result = row.TryConnection(null);
                Assert.True(result.IsSuccess, result.Message);
                row.CloseConnection();
                // The repository is reached with the login the file names, not with Active Directory, and waits for
                // its server as long as the program waits for a connection, whatever a source's command timeout is.
                CommandsWithTimeout.SetNotToUseTimeout();
                var repository = import.RepositoryConnection.GetConnectionString(true, false, false);
                Assert.Contains("User ID=sa", repository);
                Assert.DoesNotContain("Authentication", repository);
                Assert.Contains("Connect Timeout=420", repository);
            }
            finally
            {
                CommandsWithTimeout.Timeout = 420;
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Every source type whose support gives a commands-file connection: the file the builder writes for made-up
        /// connection values reads back to a row of that type (or of the type whose support and connection its own
        /// derives from) that gives back each of the values the file holds.
        /// </summary>
        [Fact]
        public void ImportCommandBuilder_WritesAFile_ThatReadsBackToTheSameSource_ForEverySourceTypeWithAConnection()
        {
            var readsBackAs = new Dictionary<DatabaseType, DatabaseType>
            {
                [DatabaseType.CosmosDB] = DatabaseType.CosmosDbSql, [DatabaseType.DBT] = DatabaseType.DbtCore,
                [DatabaseType.MsFabricPowerBi] = DatabaseType.PowerBiReportsAndDataset, [DatabaseType.Redshift] = DatabaseType.PostgreSql,
                [DatabaseType.PasteMetadata] = DatabaseType.InterfaceTables, [DatabaseType.PasteMetadataReporting] = DatabaseType.InterfaceTablesReporting
            };
            var db = new TestDatabase { Host = "made-up-host", Port = 6543, User = "made_up_user", Password = "pw", Database = "made_up_db" };
            var folder = Directory.CreateTempSubdirectory().FullName;
            try
            {
                foreach (var type in Enum.GetValues<DatabaseType>())
                {
                    ConnectionBase connection = null;
                    try
                    {
                        connection = DatabaseSupportFactory.GetDatabaseSupport(type).GetXmlConnectionModel();
                    }
                    catch (NotSupportedException)
                    {
                    }
                    if (connection == null)
                    {
                        continue;
                    }

                    var file = WriteImportFile(type, db, folder, folder);
                    var text = File.ReadAllText(file);
                    var row = new DatabaseRow();
                    Assert.True(ReadImport(file).SourceDatabaseConnection.SetDataInDatabaseRow(row, null), type.ToString());
                    Assert.Equal((type, readsBackAs.GetValueOrDefault(type, type)), (type, row.Type.Value));
                    foreach (var (written, read) in new[] { (db.Host, row.Host), (db.Port.ToString(), row.Port?.ToString()), (db.Database, row.Name), (db.User, row.User) })
                    {
                        Assert.True(read == written || !text.Contains(written), $"{type}: {written} read back as {read ?? "nothing"}");
                    }
                    File.Delete(file);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// A commands file with its log in the scheduler's log folder ({BrivitroAppData}\Scheduler\Logs), run as the
        /// program: the licence check that stops it is logged in the program's data folder, where the agent's log is,
        /// and nothing is written beside the file. That folder is CommonApplicationData's Brivitro (on Linux
        /// /usr/share/Brivitro, which no environment variable moves); the log is named after a database of its own.
        /// </summary>
        [Fact]
        public void CommandsFile_WithItsLogUnderBrivitroAppData_LogsInTheProgramsDataFolder()
        {
            var folder = Directory.CreateTempSubdirectory().FullName;
            var dataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData, Environment.SpecialFolderOption.DoNotVerify), "Brivitro");
            var dataFolderExisted = Directory.Exists(dataFolder);
            var db = TestDatabase.PostgreSql;
            db.Database = "log_" + Guid.NewGuid().ToString("N");
            try
            {
                var file = WriteImportFile(DatabaseType.PostgreSql, db, folder, SchedulerConfigurator.SchedulerLogDirPath);

                Assert.Equal(1, ProgramTests.Run(file));
                Assert.Equal(new[] { file }, Directory.GetFileSystemEntries(folder));
                var log = Assert.Single(Directory.GetFiles(Path.Combine(dataFolder, "Scheduler", "Logs"), $"*{db.Database}*.log"));
                Assert.Contains("licence could not be verified", File.ReadAllText(log));
                File.Delete(log);
            }
            finally
            {
                if (!dataFolderExisted && Directory.Exists(dataFolder))
                    Directory.Delete(dataFolder, true);
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// The program's static data as a commands file's run sets it up, with the repository's commands and unit of
        /// work; they are set up before its server is asked, which fails.
        /// </summary>
        internal static void UseUnreachableRepository()
        {
            BrivitroDesktopController.RegisterServices();
            CmdImportController.SetupStaticData();
            CmdImportController.SetupForCmdImport();
            Assert.ThrowsAny<Exception>(() => StaticData.Initialize(Brivitro.Data.Commands.Enums.DatabaseType.SqlServer, UnreachableRepository,
                new Brivitro.App.Tools.CommandLine.Tools.ConsoleMessageBoxProvider()));
            StaticData.UnitOfWork.ChangeConnection(UnreachableRepository);
        }

        internal static void ForgetRepository()
        {
            StaticData.IsCmdImport = false;
            StaticData.UnitOfWork = null;
            Brivitro.App.Tools.GeneralHandling.GeneralHandlingSupport.OverrideHandlingMethod = null;
        }

        /// <summary>
        /// Behind the licence and the repository's sign-in: the processor connects to the source and stops at the
        /// repository's first read, which it logs.
        /// </summary>
        [Fact]
        public void ImportProcessor_ReadsTheSource_UpToTheRepository()
        {
            var db = TestDatabase.MariaDb;
            var logFile = Path.GetTempFileName();
            try
            {
                UseUnreachableRepository();
                var processor = new ImportProcessor(new CommandsLog(logFile), logFile);
                var row = new DatabaseRow(DatabaseType.MySql, db.Database, db.Database, db.Host, db.User, db.Password, false, 1, null, null, db.Port.ToString());

                Assert.False(processor.ImportDatabase(new XmlImport(), row, new NoHandlingHandler()));
                // What stops it is the repository: its server (SQL Server) is not reached.
                Assert.Contains("Unable to import.", File.ReadAllText(logFile));
                Assert.Matches(RepositoryFailure, File.ReadAllText(logFile));

                // A source that cannot be reached stops the import before the repository.
                var logged = File.ReadAllText(logFile).Length;
                row.Port = 1;
                Assert.False(processor.ImportDatabase(new XmlImport(), row, new NoHandlingHandler()));
                var failure = File.ReadAllText(logFile).Substring(logged);
                Assert.Contains("Unable to import.", failure);
                Assert.DoesNotMatch(RepositoryFailure, failure);
            }
            finally
            {
                ForgetRepository();
                File.Delete(logFile);
            }
        }

        /// <summary>
        /// Behind the licence: a commands run whose second command names another repository points its unit of work at
        /// that one, as its SQL texts; each command stops at its repository's server, which closes the connection (one
        /// that is not there keeps the program waiting for it).
        /// </summary>
        [Fact]
        public void CommandsRun_WithASecondRepository_WorksOnIt()
        {
            var folder = Directory.CreateTempSubdirectory().FullName;
            var server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            _ = Task.Run(async () => { while (true) (await server.AcceptTcpClientAsync()).Close(); });
            try
            {
                BrivitroDesktopController.RegisterServices();
                CmdImportController.SetupStaticData();
                CmdImportController.SetupForCmdImport();
                var processor = new ExportProcessor(new CommandsLog(Path.Combine(folder, "export.log")), Path.Combine(folder, "export.brivitrocmd"));
                var host = server.LocalEndpoint.ToString().Replace(':', ',');
                foreach (var repository in new[] { "First", "Second" })
                {
                    var command = new ExportVersion2 { Format = ExportBase.FormatEnum.HTML, TemplatePath = "Default", OutputPath = folder,
                        RepositoryConnection = new SqlServerConnection { Host = host, Database = repository, User = "sa", Password = new XmlTextObject("secret", false) } };
                    Assert.NotEqual(0, processor.Process(command, new NoHandlingHandler(), null));
                }

                Assert.Contains("Initial Catalog=Second;", StaticData.UnitOfWork.DbContext.Database.GetConnectionString());
                Assert.Contains("Unable to connect to the repository Second@", File.ReadAllText(Path.Combine(folder, "export.log")));
            }
            finally
            {
                server.Stop();
                ForgetRepository();
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Behind the licence and the repository's sign-in: an HTML export finds its template and stops at the
        /// repository's first read; a template that is not there is reported.
        /// </summary>
        [Fact]
        public void ExportProcessor_FindsTheTemplate_UpToTheRepository()
        {
            var folder = Directory.CreateTempSubdirectory().FullName;
            try
            {
                UseUnreachableRepository();
                var template = Directory.CreateDirectory(Path.Combine(folder, "template")).FullName;
                File.WriteAllText(Path.Combine(template, "template.json"), "{ \"name\": \"Plain\", \"transformer\": \"vue\" }");
                var commandsFile = Path.Combine(folder, "export.brivitrocmd");
                var processor = new ExportProcessor(new CommandsLog(Path.Combine(folder, "export.log")), commandsFile);
                var command = new ExportVersion2 { Format = ExportBase.FormatEnum.HTML, TemplatePath = "template", OutputPath = "out {DateTime:yyyy}",
                    RepositoryConnection = new SqlServerConnection { Host = "127.0.0.1,1", Database = "Brivitro" } };

                var exception = Assert.ThrowsAny<Exception>(() => processor.ProcessExport(command));
                Assert.Matches(RepositoryFailure, exception.Message);

                command.TemplatePath = "missing";
                Assert.Equal(1, processor.ProcessExport(command));
                Assert.Contains("The template \"missing\" was not found.", File.ReadAllText(Path.Combine(folder, "export.log")));
            }
            finally
            {
                ForgetRepository();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void FixedFilePathProvider_WithoutAFileName_GivesAFileInItsFolder()
        {
            var folder = Path.GetTempPath();
            IFilePathProvider provider = new FixedFilePathProvider(folder);

            Assert.True(provider.GetFilePath());
            Assert.Equal(Path.TrimEndingDirectorySeparator(folder), Path.GetDirectoryName(provider.Result));
        }
    }
}
