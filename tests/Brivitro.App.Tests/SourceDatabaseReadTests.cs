/*
 * These tests read metadata from live PostgreSQL and MariaDB test servers through DatabaseRow and
 * the synchronize readers, in the same way an import does. Connect builds a DatabaseRow with the
 * include-everything Filter and fails the test if connecting fails. Read then runs each family of
 * reader queries and turns every result row into one line of text. ReadAll sorts those lines
 * ordinally, so the expectations do not depend on the order the server returns rows in. Each test
 * closes its connection at the end, and the Oracle test only inspects the connection string it
 * builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.MySQLCore;
using Brivitro.App.Data.PostgreSql;
using Brivitro.App.Tools.CustomFields;
using Brivitro.Import.Models;
using Brivitro.Import.Tools;
using Brivitro.Import.Tools.CommandLine.Common;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Tests.Shared;
using Xunit;
using DatabaseType = Brivitro.Shared.Enums.SharedDatabaseTypeEnum.DatabaseType;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// Test connection, the database list and the metadata read against database shop on the test servers
    /// (tests/data/shop-*.sql), through the classes the program calls after the licence check.
    /// </summary>
    public class SourceDatabaseReadTests
    {
        /// <summary>
        /// There is one Include rule each for tables, views, stored procedures and functions, each
        /// using % for schema and name, so the reader is asked for every object of those kinds.
        /// </summary>
        private const string Filter = "<Filter><Rule ObjectType=\"Table\" RuleType=\"Include\" Schema=\"%\" Name=\"%\"/>"
            + "<Rule ObjectType=\"View\" RuleType=\"Include\" Schema=\"%\" Name=\"%\"/><Rule ObjectType=\"StoredProcedure\" RuleType=\"Include\" Schema=\"%\" Name=\"%\"/>"
            + "<Rule ObjectType=\"Function\" RuleType=\"Include\" Schema=\"%\" Name=\"%\"/></Filter>";

        [Fact]
        public void PostgreSql_ConnectsAndListsTheDatabases()
        {
            var row = Connect(DatabaseType.PostgreSql, TestDatabase.PostgreSql);

            Assert.NotNull(row.Connection);
            // The test database must appear among the databases the login can list.
            Assert.Contains(TestDatabase.PostgreSql.Database, row.GetDatabases(null));
            row.CloseConnection();
        }

        [Fact]
        public void MariaDb_CommandsFileConnection_ConnectsAndListsTheDatabases()
        {
            var db = TestDatabase.MariaDb;
            var connection = new MySQLCoreConnection { Host = db.Host, Port = db.Port, User = db.User, Password = new XmlTextObject(db.Password, false), Database = db.Database };
            var row = new DatabaseRow();

            // SetDataInDatabaseRow copies the commands-file connection into the row and reports
            // whether it could. TryConnection then opens the row, and its message is shown if it
            // fails.
            Assert.True(connection.SetDataInDatabaseRow(row, null));
            var result = row.TryConnection(null);

            Assert.True(result.IsSuccess, result.Message);
            Assert.Contains(db.Database, row.GetDatabases(null));
            row.CloseConnection();
        }

        [Fact]
        public void Oracle_CommandsFileConnectionWithSid_ConnectsToTheSid()
        {
            // No server is needed here; only the connection string built from these settings is
            // checked.
            var connection = new OracleConnection { ConnectionType = "DIRECT", Host = "db1", Port = 1521, InstanceIdentifier = "SID", SID = "ORCL", User = "reader", Password = new XmlTextObject("secret", false) };
            var row = new DatabaseRow();

            Assert.True(connection.SetDataInDatabaseRow(row, null));
            // With InstanceIdentifier set to SID, the SID value ends up in the descriptor's
            // CONNECT_DATA.
            Assert.Contains("(CONNECT_DATA=(SID=ORCL))", row.ConnectionString);
        }

        [Fact]
        public void PostgreSql_MetadataIsRead()
        {
            var row = Connect(DatabaseType.PostgreSql, TestDatabase.PostgreSql);
            var m = Read(row, parameters => new SynchronizePostgreSql(parameters));

            // Each line reads "schema.name TYPE", ordinal-sorted. PostgreSQL reports six objects
            // here, while MariaDB reports five.
            Assert.Equal(new[] { "public.big_orders VIEW", "public.close_orders PROCEDURE", "public.customers TABLE", "public.order_count FUNCTION",
                "public.orders TABLE", "public.orders_set_status FUNCTION" }, m.Objects);
            // Each column line is "table.column type NULL|NOT NULL default". A trailing space
            // means the column has no default.
            Assert.Equal(12, m.Columns.Count);
            Assert.Contains("customers.created_at timestamp without time zone NOT NULL now()", m.Columns);
            Assert.Contains("orders.status character varying(20) NULL ", m.Columns);
            // A unique key over two columns yields one line per column, so
            // orders_customer_status_key appears twice.
            Assert.Equal(new[] { "customers.customers_email_key U email", "customers.customers_pkey P customer_id", "orders.orders_customer_status_key U customer_id",
                "orders.orders_customer_status_key U order_id", "orders.orders_pkey P order_id" }, m.Keys);
            Assert.Equal(new[] { "orders.customer_id -> customers.customer_id" }, m.Relations);
            Assert.Equal(new[] { "orders.orders_status_trigger insert:True before:True after:False" }, m.Triggers);
            Assert.Equal(new[] { "big_orders -> TABLE customers", "big_orders -> TABLE orders" }, m.Dependencies);
            row.CloseConnection();
        }

        [Fact]
        public void MariaDb_MetadataIsRead()
        {
            var row = Connect(DatabaseType.MySql, TestDatabase.MariaDb);
            var m = Read(row, parameters => new SynchronizeMySQLCore(parameters));

            // On MariaDB the schema part of each line is the database name.
            Assert.Equal(new[] { "shop.big_orders VIEW", "shop.close_orders PROCEDURE", "shop.customers TABLE", "shop.order_count FUNCTION", "shop.orders TABLE" }, m.Objects);
            Assert.Equal(11, m.Columns.Count);
            Assert.Contains("customers.created_at timestamp NOT NULL current_timestamp()", m.Columns);
            Assert.Contains("orders.status varchar(20) NULL ", m.Columns);
            // Ordinal sorting puts "customers.PRIMARY" before "customers.email" because 'P' (0x50)
            // sorts below 'e' (0x65).
            Assert.Equal(new[] { "customers.PRIMARY P customer_id", "customers.email U email", "orders.PRIMARY P order_id",
                "orders.orders_customer_status_key U customer_id", "orders.orders_customer_status_key U order_id" }, m.Keys);
            Assert.Equal(new[] { "orders.customer_id -> customers.customer_id" }, m.Relations);
            Assert.Equal(new[] { "orders.orders_status_trigger insert:True before:True after:False" }, m.Triggers);
            Assert.Equal(new[] { "big_orders -> TABLE customers", "big_orders -> TABLE orders" }, m.Dependencies);
            row.CloseConnection();
        }

        private static DatabaseRow Connect(DatabaseType type, TestDatabase db)
        {
            // The arguments are positional, and the port is passed as text.
            var row = new DatabaseRow(type, db.Database, db.Database, db.Host, db.User, db.Password, false, null, Filter, null, db.Port.ToString());
            var result = row.TryConnection(null);
            Assert.True(result.IsSuccess, result.Message);
            return row;
        }

        /// <summary>
        /// Each list holds one family of read rows as text, already sorted.
        /// </summary>
        private sealed record Metadata(List<string> Objects, List<string> Columns, List<string> Keys, List<string> Relations, List<string> Triggers, List<string> Dependencies);

        /// <summary>
        /// Runs the reader's queries in the import's order, each row as text, sorted; every query must succeed.
        /// </summary>
        private static Metadata Read(DatabaseRow row, Func<SynchronizeParameters, SynchronizeDatabaseQuery> createReader)
        {
            // Each reader gets a new locker and a new custom-fields support. The empty ObjectRow
            // list below is passed wherever a reader method takes one.
            var reader = createReader(new SynchronizeParameters { DatabaseRow = row, DbSynchLocker = new Locker(), CustomFieldsSupport = new CustomFieldsSupport() });
            var none = new List<ObjectRow>();
            var commands = reader.Commands;
            return new Metadata(
                ReadAll(commands.GetObjectsQuery(), q =>
                {
                    var r = reader.GetObjects(q);
                    return (r.WasSuccesfull, r.SynchronizationObjects.Select(o => $"{o.Schema}.{o.Name} {o.Type}"));
                }),
                ReadAll(commands.ColumnsQuery(), q =>
                {
                    var r = reader.GetColumns(q, none);
                    // Only Nullable == true prints NULL; false and null both print NOT NULL.
                    return (r.WasSuccesfull, r.SynchronizationColumns.Select(c => $"{c.TableName}.{c.Name} {c.Datatype} {(c.Nullable == true ? "NULL" : "NOT NULL")} {c.DefaultValue}"));
                }),
                ReadAll(commands.UniqueConstraintsQuery(), q =>
                {
                    var r = reader.GetUniqueConstraints(q, none);
                    return (r.WasSuccesfull, r.SynchronizationConstraints.Select(k => $"{k.TableName}.{k.Name} {k.Type} {k.ColumnName}"));
                }),
                ReadAll(commands.RelationsQuery(), q =>
                {
                    var r = reader.GetRelations(q, none);
                    return (r.WasSuccessful, r.SynchronizationRelations.Select(k => $"{k.FkTableName}.{k.FkColumn} -> {k.RefTableName}.{k.RefColumn}"));
                }),
                ReadAll(commands.TriggersQuery(), q =>
                {
                    var r = reader.GetTriggers(q, none);
                    return (r.WasSuccessful, r.SynchronizationTriggers.Select(t => $"{t.TableName}.{t.TriggerName} insert:{t.Isinsert} before:{t.Isbefore} after:{t.Isafter}"));
                }),
                ReadAll(commands.DependenciesQuery(), q =>
                {
                    var r = reader.GetDependencies(q);
                    return (r.WasSuccesfull, r.SynchronizationDependencies.Select(d => $"{d.ReferencingEntityName} -> {d.ReferencedType} {d.ReferencedEntityName}"));
                }));
        }

        /// <summary>
        /// Every query the command set yields is run. A failed query fails the test with the
        /// query's text as its message, and all rows are pooled before sorting.
        /// </summary>
        private static List<string> ReadAll<TQuery>(IEnumerable<TQuery> queries, Func<TQuery, (bool Ok, IEnumerable<string> Rows)> read)
        {
            var rows = new List<string>();
            foreach (var query in queries)
            {
                var result = read(query);
                Assert.True(result.Ok, query.ToString());
                rows.AddRange(result.Rows);
            }
            // Ordinal ordering compares by character code, so the result is the same in any
            // culture and uppercase names sort before lowercase ones.
            return rows.OrderBy(x => x, StringComparer.Ordinal).ToList();
        }
    }
}
