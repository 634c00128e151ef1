/*
 * Holds two kinds of tests. The first walks every profiling engine type and builds its command
 * sets against an unreachable server. It then calls every non-void method of their Base.Interfaces
 * interfaces by reflection with dummy arguments. From first-chance exceptions it collects the
 * names of SQL texts the engines failed to load, and fails listing them. The others run against
 * the PostgreSQL and MariaDB databases from TestDatabase: they check row counts, a column type and
 * the key tests on customers and orders, and that a command on a kept connection runs on the
 * connection of a given transaction.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.DataSources.Base.Exceptions;
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.Commands;
using Brivitro.DataSources.DbConnection.Commands.Base;
using Brivitro.DataSources.Common.Enums;
using Brivitro.DataSources.Factories;
using Brivitro.Tests.Shared;
using Npgsql;
using Xunit;
using Type = Brivitro.DataSources.Common.Enums.ProfilingDatabaseTypeEnum.ProfilingDatabaseType;

namespace Brivitro.DataSources.Tests
{
    public class EngineSqlTextsTests
    {
        /// <summary>
        /// Yields one CommandsSet per distinct profiling type, picking connection data of the shape
        /// each engine needs. Types the factory rejects with DatasourceTypeNotSupportedException
        /// are skipped. Oracle also yields a second set with ConnectionType CLOUD_WALLET, so both
        /// of its connection types are walked.
        /// </summary>
        private static IEnumerable<CommandsSet> EveryEngine()
        {
            // A closed local port: a command whose text is found fails at once on connecting.
            const string server = "Server=127.0.0.1;Port=1;Database=x;Timeout=1";
            // Enum.GetValues returns aliased members once per name, so Distinct keeps an engine
            // from being built twice when two names share a value.
            foreach (Type type in Enum.GetValues<Type>().Distinct())
            {
                // SQL Server and the Azure types use the host,port form to reach port 1; every
                // engine without its own case gets the generic string.
                IConnectionData connectionData = type switch
                {
                    Type.AzureSqlDataWarehouse or Type.MsFabricDataWarehouse => new ConnectionDataAzureSqlDataWarehouse { ConnectionString = "Server=127.0.0.1,1;Connect Timeout=1", IsServerlessPoolType = true },
                    Type.SqlServer => ConnectionData.Default("Server=127.0.0.1,1;Connect Timeout=1"),
                    Type.Oracle => new ConnectionDataOracle { ConnectionString = "Data Source=127.0.0.1:1/x", ConnectionType = "DIRECT" },
                    Type.GoogleBigQuery => new ConnectionDataBigQuery { ConnectionString = server },
                    Type.CustomConnector => new ConnectionDataCustomConnector { ConnectionString = "Driver={x};Server=127.0.0.1", Commands = new() },
                    _ => ConnectionData.Default(server)
                };
                CommandsSet commands;
                try
                {
                    commands = CommandsFactory.GetDbConnectionCommands(type, connectionData, 1, null);
                }
                catch (DatasourceTypeNotSupportedException)
                {
                    continue;
                }
                yield return commands;
                // This runs only if the caller keeps enumerating past the first Oracle set. The
                // second set is built outside the try, so a rejection there fails the test instead
                // of being skipped.
                if (type == Type.Oracle)
                {
                    yield return CommandsFactory.GetDbConnectionCommands(type, new ConnectionDataOracle { ConnectionString = "Data Source=127.0.0.1:1/x", ConnectionType = "CLOUD_WALLET" }, 1, null);
                }
            }
        }

        /// <summary>
        /// Makes a dummy value for a reflected parameter: the string "x", one-element lists for the
        /// two list types, default(T) for value types such as CancellationToken, and null for any
        /// other reference type.
        /// </summary>
        private static object Argument(System.Type type) =>
            type == typeof(string) ? "x"
            : type == typeof(List<ProfilingField>) ? new List<ProfilingField> { new("x", true, false, false, false) }
            : type == typeof(List<PKFKColumn>) ? new List<PKFKColumn> { new("x", "int") }
            : type.IsValueType ? Activator.CreateInstance(type) : null;

        [Fact]
        public void Every_text_an_engine_asks_for_is_embedded()
        {
            // A ConcurrentBag is used because first-chance notifications can arrive on any thread,
            // including those running the awaited tasks.
            var missing = new ConcurrentBag<string>();
            const string loading = "Loading SQL command exception. Name: \"";
            // A first-chance notification fires for each exception as it is thrown, even if the
            // engine later catches or wraps it. For example, a message Loading SQL command
            // exception. Name: "A.B". has the prefix cut off and its trailing dots and quotes
            // trimmed, leaving A.B.
            EventHandler<System.Runtime.ExceptionServices.FirstChanceExceptionEventArgs> catchMissing = (_, e) =>
            {
                if (e.Exception.Message.StartsWith(loading))
                    missing.Add(e.Exception.Message.Substring(loading.Length).TrimEnd('.', '"'));
            };
            // The handler is process-wide, so it must be removed in finally; otherwise it would
            // keep recording during later tests in the same run.
            AppDomain.CurrentDomain.FirstChanceException += catchMissing;
            try
            {
                foreach (var commands in EveryEngine())
                {
                    // DataQuality is not walked, and sets that are null for an engine are skipped.
                    foreach (object set in new object[] { commands.DataProfiling, commands.PKFKTests, commands.BasicStatistics }.Where(x => x != null))
                    {
                        // Only interfaces in the Base.Interfaces namespace count, and void methods
                        // are dropped. A returned Task is waited on so its text lookup happens
                        // before the loop moves on.
                        var methods = set.GetType().GetInterfaces().Where(x => x.Namespace == "Brivitro.DataSources.Base.Interfaces")
                            .SelectMany(x => x.GetMethods()).Where(x => x.ReturnType != typeof(void));
                        foreach (var method in methods)
                        {
                            // Each method is called in its own try, so one failing call does not
                            // stop the rest of the set from being checked.
                            try
                            {
                                (method.Invoke(set, method.GetParameters().Select(x => Argument(x.ParameterType)).ToArray()) as Task)?.Wait();
                            }
                            catch (Exception)
                            {
                                // Only the texts asked for count here.
                            }
                        }
                    }
                }
            }
            finally
            {
                AppDomain.CurrentDomain.FirstChanceException -= catchMissing;
            }

            // Several engines may ask for the same missing name, so duplicates are collapsed, and
            // sorting keeps the failure message in a stable order.
            var notEmbedded = missing.Distinct().Order().ToList();
            Assert.True(notEmbedded.Count == 0, "Not embedded:" + Environment.NewLine + string.Join(Environment.NewLine, notEmbedded));
        }
    
        [Theory]
        [InlineData(Type.PostgreSql)]
        [InlineData(Type.MariaDb)]
        public async Task Row_counts_and_key_tests_come_from_the_server(Type type)
        {
            // The connection string keys differ by driver: Host and Username for PostgreSQL,
            // Server and User ID for MariaDB. The schema is public on PostgreSQL and the database
            // name on MariaDB.
            var db = type == Type.PostgreSql ? TestDatabase.PostgreSql : TestDatabase.MariaDb;
            var commands = CommandsFactory.GetDbConnectionCommands(type, ConnectionData.Default(type == Type.PostgreSql
                ? $"Host={db.Host};Port={db.Port};Database={db.Database};Username={db.User};Password={db.Password}"
                : $"Server={db.Host};Port={db.Port};Database={db.Database};User ID={db.User};Password={db.Password}"), 30, null);
            var schema = type == Type.PostgreSql ? "public" : db.Database;
            var key = new List<PKFKColumn> { new("customer_id", "integer") };

            // Rows are filtered to the two known tables in that schema because the server may hold
            // others; the test data has 4 rows in each.
            var rows = await commands.BasicStatistics.CountRows(db.Database, CancellationToken.None);
            Assert.Equal(new[] { ("customers", 4L), ("orders", 4L) },
                rows.Where(x => x.Schema == schema && x.Name is "customers" or "orders").OrderBy(x => x.Name).Select(x => (x.Name, x.RowCount)));
            // The same decimal column reports its type name in each engine's own spelling.
            Assert.Equal(type == Type.PostgreSql ? "numeric" : "decimal", await commands.PKFKTests.CheckColumnType(schema, "orders", "total", CancellationToken.None));
            Assert.Equal("OK", (await commands.PKFKTests.PKTest(schema, "customers", key, CancellationToken.None)).PKTest);
            // Both sides use customer_id as the key. The test data must give 3 for
            // MatchingForeignKeys and 4 for MatchingForeignKeysRowsCount.
            var fk = await commands.PKFKTests.FKTest(schema, "customers", db.Database, schema, "orders", db.Database, key, key, CancellationToken.None);
            Assert.Equal(("OK", 3L, 4L), (fk.FKTest, fk.MatchingForeignKeys.Value, fk.MatchingForeignKeysRowsCount.Value));
            // Both sides name orders, comparing customer_id against order_id, and the single
            // result table must hold 3 rows.
            var orphans = await commands.PKFKTests.FKFailList(db.Database, schema, "orders", db.Database, schema, "orders", key, new List<PKFKColumn> { new("order_id", "integer") }, CancellationToken.None);
            Assert.Equal(3, orphans.Single().Table.Rows.Count);
            // ObjectQueryTimestamps is checked only on MariaDB.
            if (type != Type.PostgreSql)
            {
                Assert.Contains(await commands.BasicStatistics.ObjectQueryTimestamps(db.Database, 0, CancellationToken.None), x => x.Name == "orders");
            }
        }

        [Fact]
        public void A_command_on_the_kept_connection_runs_in_the_given_transaction_of_another_connection()
        {
            var db = TestDatabase.PostgreSql;
            var connectionString = $"Host={db.Host};Port={db.Port};Database={db.Database};Username={db.User};Password={db.Password}";
            var commands = CommandsFactory.GetDbConnectionCommands(Type.PostgreSql, ConnectionData.Default(connectionString), 30, null);
            // The kept connection is switched on first, so the check shows that a command given a
            // transaction still runs on that transaction's connection.
            commands.KeepAndUseOneConnectionInProfiling();
            using var connection = new NpgsqlConnection(connectionString);
            connection.Open();
            using var transaction = connection.BeginTransaction();

            using var command = ((CommandsBase<NpgsqlConnection>)commands.DataProfiling).CreateCommand("SELECT pg_backend_pid()", transaction);

            // pg_backend_pid returns the server process of the session that ran the query. If it
            // equals connection.ProcessID, the command ran on the transaction's connection.
            Assert.Equal(connection.ProcessID, Convert.ToInt32(command.ExecuteScalar()));
        }
    }
}
