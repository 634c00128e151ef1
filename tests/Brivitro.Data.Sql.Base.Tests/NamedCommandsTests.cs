/*
 * Runs the generic SQL command classes over SqliteConnection against small SQLite databases, each
 * built from a setup script holding just the tables and rows one test needs. A test constructs a
 * commands object over its repository, calls one command and checks the mapped objects, the
 * scalar, or the rows left behind, read back through the repository's Count helper. Cases cover a
 * scalar lookup, type and status filters, area and domain summaries with and without nesting,
 * linked-source counts, the empty object browser, search, a rollback in the caller's transaction,
 * a missing command resource and a cascading delete.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Data.Sql.Base.Commands.Manipulation.DataProfiling;
using Brivitro.Data.Sql.Base.Commands.Manipulation.Tables;
using Brivitro.Data.Sql.Base.Commands.Select.LinkedSources;
using Brivitro.Data.Sql.Base.Commands.Select.ObjectBrowser;
using Brivitro.Data.Sql.Base.Commands.Select.Reports;
using Brivitro.Data.Sql.Base.Commands.Select.ReportsUsage;
using Brivitro.Data.Sql.Base.Commands.Select.Search;
using Brivitro.Model.Data.DataProfiling;
using Brivitro.Model.Data.Search;
using Brivitro.Shared.Enums;
using Microsoft.Data.Sqlite;
using Xunit;

namespace Brivitro.Data.Sql.Base.Tests
{
    public class NamedCommandsTests
    {
        [Fact]
        public void Command_is_read_by_section_and_method_name_and_its_scalar_returned()
        {
            using SqliteRepository repository = new SqliteRepository(
                "CREATE TABLE reports_usage_imports (database_id INTEGER, import_date TEXT);" +
                "INSERT INTO reports_usage_imports VALUES (1, '2024-03-01'), (1, '2024-05-17'), (2, '2025-01-01');");
            ReportsUsageCommandsBase<SqliteConnection> commands = new ReportsUsageCommandsBase<SqliteConnection>(repository);

            // Database 1 has two import rows and the expected value is the later of them, so the
            // command returns the latest import converted from TEXT to DateOnly, not the first row
            // inserted; database 3 has no rows and must give null rather than a default date.
            Assert.Equal(new DateOnly(2024, 5, 17), commands.GetLastReportsUsageImportDate(1));
            Assert.Null(commands.GetLastReportsUsageImportDate(3));
        }

        [Fact]
        public void Rows_become_objects_with_type_and_status_filters_passed_as_parameters()
        {
            using SqliteRepository repository = new SqliteRepository(
                "CREATE TABLE reports (report_id INTEGER, database_id INTEGER, type TEXT, status TEXT);" +
                "INSERT INTO reports VALUES (1, 7, 'REPORT', 'A'), (2, 7, 'DASHBOARD', 'A'), (3, 7, 'REPORT', 'D'), (4, 8, 'REPORT', 'A');");
            ReportsCommandsBase<SqliteConnection> commands = new ReportsCommandsBase<SqliteConnection>(repository);

            // A null object type applies no type filter, so all three rows of database 7 come
            // back; report 4 is left out only because it belongs to database 8.
            var all = commands.GetObjectsByDatabase(7, null);
            // With the Report type and status D only row 1 remains: row 2 drops out by its type
            // and row 3 by its D status, so this last argument names a status to exclude, not one
            // to keep.
            var activeReports = commands.GetObjectsByDatabase(7, SharedObjectTypeEnum.ObjectType.Report, "D");

            Assert.Equal(new[] { 1, 2, 3 }, all.Select(x => x.Id));
            // ObjectType carries the type column text as stored, as the dashboard in the second
            // row shows.
            Assert.Equal("DASHBOARD", all[1].ObjectType);
            Assert.Equal(new[] { 1 }, activeReports.Select(x => x.Id));
        }

        [Fact]
        public void Area_summary_of_reports_lists_the_reports_linked_to_the_area_and_in_the_tree_only_those_of_its_documentation()
        {
            // These hundred extra TEXT column definitions are appended to the reports table beside
            // the fixed columns the summary reads.
            string fields = string.Join(", ", Enumerable.Range(1, 100).Select(i => $"field{i} TEXT"));
            using SqliteRepository repository = new SqliteRepository(
                "CREATE TABLE databases (database_id INTEGER, type TEXT, title TEXT, class TEXT, multiple_schemas INTEGER, show_schema INTEGER, show_schema_override INTEGER, name TEXT, host TEXT);" +
                "CREATE TABLE reports (report_id INTEGER, database_id INTEGER, dbms_creation_date TEXT, dbms_last_modification_date TEXT, name TEXT, object_type TEXT, subtype TEXT, schema TEXT, status TEXT, synchronized_by TEXT, modified_by TEXT, creation_date TEXT, created_by TEXT, synchronization_date TEXT, title TEXT, location TEXT, source TEXT, last_modification_date TEXT, external_id TEXT, " + fields + ");" +
                "CREATE TABLE area_links (area_id INTEGER, object_type TEXT, object_id INTEGER);" +
                "INSERT INTO databases (database_id, title, class) VALUES (7, 'Sales BI', 'REPORTING'), (8, 'Other', 'REPORTING');" +
                "INSERT INTO reports (report_id, database_id, name, object_type, title) VALUES (1, 7, 'Revenue', 'REPORT', 'Revenue report'), (2, 7, 'Costs', 'REPORT', NULL), (3, 8, 'Margin', 'REPORT', NULL);" +
                "INSERT INTO area_links VALUES (5, 'REPORT', 1), (5, 'REPORT', 3), (6, 'REPORT', 2);");
            ReportsCommandsBase<SqliteConnection> commands = new ReportsCommandsBase<SqliteConnection>(repository);

            // Area 5 links reports 1 and 3; with the fourth argument true and database 7, report 3
            // is dropped because it lives in database 8, leaving report 1, and report 2, linked
            // only to area 6, never appears.
            var inTree = commands.GetObjectsByAreaWithoutDescription(5, SharedObjectTypeEnum.ObjectType.Report, false, true, 7);
            // With the fourth argument false the database no longer restricts the result, so both
            // area-5 reports return, and the assertion fixes their order as 3 before 1.
            var all = commands.GetObjectsByAreaWithoutDescription(5, SharedObjectTypeEnum.ObjectType.Report, false, false, 7);

            Assert.Equal(new[] { 1 }, inTree.Select(x => x.Id));
            // Title comes from the report row, while DatabaseClass has to be joined in from the
            // databases row with the same database_id.
            Assert.Equal(("Revenue report", "REPORTING"), (inTree[0].Title, inTree[0].DatabaseClass));
            Assert.Equal(new[] { 3, 1 }, all.Select(x => x.Id));
        }

        [Fact]
        public void Domain_summary_of_tables_leaves_out_the_tables_with_the_excluded_status()
        {
            // The same hundred extra TEXT columns, appended here to the tables table.
            string fields = string.Join(", ", Enumerable.Range(1, 100).Select(i => $"field{i} TEXT"));
            using SqliteRepository repository = new SqliteRepository(
                "CREATE TABLE databases (database_id INTEGER, type TEXT, title TEXT, class TEXT, multiple_schemas INTEGER, show_schema INTEGER, show_schema_override INTEGER, name TEXT, host TEXT);" +
                "CREATE TABLE tables (table_id INTEGER, database_id INTEGER, linked_source_id INTEGER, dbms_creation_date TEXT, dbms_last_modification_date TEXT, name TEXT, object_type TEXT, subtype TEXT, schema TEXT, status TEXT, synchronized_by TEXT, modified_by TEXT, creation_date TEXT, created_by TEXT, synchronization_date TEXT, title TEXT, location TEXT, source TEXT, last_modification_date TEXT, external_id TEXT, " + fields + ");" +
                "CREATE TABLE linked_sources (linked_source_id INTEGER, database_id INTEGER, source_database_id INTEGER, name TEXT, source TEXT);" +
                "CREATE TABLE domains (domain_id INTEGER);" +
                "CREATE TABLE areas (area_id INTEGER, domain_id INTEGER);" +
                "CREATE TABLE domain_links (domain_id INTEGER, object_type TEXT, object_id INTEGER);" +
                "CREATE TABLE area_links (area_id INTEGER, object_type TEXT, object_id INTEGER);" +
                "INSERT INTO databases (database_id, title) VALUES (7, 'Sales');" +
                "INSERT INTO tables (table_id, database_id, name, object_type, status) VALUES (1, 7, 'customers', 'TABLE', 'A'), (2, 7, 'orders', 'TABLE', 'D'), (3, 7, 'products', 'TABLE', NULL);" +
                "INSERT INTO domains VALUES (9);" +
                "INSERT INTO domain_links VALUES (9, 'TABLE', 1), (9, 'TABLE', 2), (9, 'TABLE', 3);");
            Commands.Select.Tables.TablesCommandsBase<SqliteConnection> commands = new Commands.Select.Tables.TablesCommandsBase<SqliteConnection>(repository);

            // Domain 9 links tables 1, 2 and 3 directly; excluding status D removes table 2, while
            // table 3 with a NULL status stays, so a NULL status is not treated as the excluded
            // one.
            var direct = commands.GetObjectsByDomainWithoutDescription(9, SharedObjectTypeEnum.ObjectType.Table, false, false, null, "D");
            // With nesting switched on the result is unchanged: the areas and area_links tables
            // exist but hold no rows, so no area adds further tables.
            var nested = commands.GetObjectsByDomainWithoutDescription(9, SharedObjectTypeEnum.ObjectType.Table, false, true, null, "D");

            Assert.Equal(new[] { 1, 3 }, direct.Select(x => x.Id));
            Assert.Equal(new[] { 1, 3 }, nested.Select(x => x.Id));
        }

        [Fact]
        public void Domain_summary_of_linked_sources_gives_each_its_id_and_the_number_of_objects_read_through_it()
        {
            using SqliteRepository repository = new SqliteRepository(
                "CREATE TABLE databases (database_id INTEGER, type TEXT, title TEXT, class TEXT, multiple_schemas INTEGER, show_schema INTEGER, show_schema_override INTEGER, name TEXT, host TEXT, sql_dialect TEXT);" +
                "CREATE TABLE linked_sources (linked_source_id INTEGER, database_id INTEGER, source_database_id INTEGER, name TEXT, title TEXT, source TEXT, status TEXT, sql_dialect TEXT, default_schema TEXT, connection_details TEXT, creation_date TEXT, created_by TEXT, last_modification_date TEXT, modified_by TEXT);" +
                "CREATE TABLE domain_links (domain_id INTEGER, object_type TEXT, object_id INTEGER);" +
                "CREATE TABLE data_processes (process_id INTEGER, linked_source_id INTEGER);" +
                "CREATE TABLE procedures (procedure_id INTEGER, linked_source_id INTEGER);" +
                "CREATE TABLE tables (table_id INTEGER, linked_source_id INTEGER);" +
                "INSERT INTO databases (database_id, title) VALUES (7, 'Pipelines');" +
                "INSERT INTO linked_sources (linked_source_id, database_id, name) VALUES (3, 7, 'warehouse'), (4, 7, 'files');" +
                "INSERT INTO domain_links VALUES (9, 'LINKED_SOURCE', 3), (9, 'TABLE', 4);" +
                "INSERT INTO tables VALUES (10, 3), (11, 3), (12, 4);");
            LinkedSourcesCommandsBase<SqliteConnection> commands = new LinkedSourcesCommandsBase<SqliteConnection>(repository);

            // Domain 9 links linked source 3 and, under the TABLE type, object 4; only source 3
            // comes back, so links are matched on object type as well as id, and linked source 4
            // is not picked up through the table link.
            var linkedSources = commands.GetLinkedSourcesByDomainWithoutDescription(9, false, false);

            // ReferencingCount is 2 from tables 10 and 11, which read through source 3; table 12
            // belongs to source 4 and is not counted.
            Assert.Equal(new[] { (3, 2, "warehouse") }, linkedSources.Select(x => (x.Id, x.ReferencingCount, x.Name)));
        }

        [Fact]
        public void Nested_domain_summary_counts_each_object_read_through_a_source_once()
        {
            using SqliteRepository repository = new SqliteRepository(
                "CREATE TABLE databases (database_id INTEGER, type TEXT, title TEXT, class TEXT, multiple_schemas INTEGER, show_schema INTEGER, show_schema_override INTEGER, name TEXT, host TEXT, sql_dialect TEXT);" +
                "CREATE TABLE linked_sources (linked_source_id INTEGER, database_id INTEGER, source_database_id INTEGER, name TEXT, title TEXT, source TEXT, status TEXT, sql_dialect TEXT, default_schema TEXT, connection_details TEXT, creation_date TEXT, created_by TEXT, last_modification_date TEXT, modified_by TEXT);" +
                "CREATE TABLE domains (domain_id INTEGER);" +
                "CREATE TABLE areas (area_id INTEGER, domain_id INTEGER);" +
                "CREATE TABLE domain_links (domain_id INTEGER, object_type TEXT, object_id INTEGER);" +
                "CREATE TABLE area_links (area_id INTEGER, object_type TEXT, object_id INTEGER);" +
                "CREATE TABLE data_processes (process_id INTEGER, linked_source_id INTEGER);" +
                "CREATE TABLE procedures (procedure_id INTEGER, linked_source_id INTEGER);" +
                "CREATE TABLE tables (table_id INTEGER, linked_source_id INTEGER);" +
                "INSERT INTO databases (database_id, title) VALUES (7, 'Pipelines');" +
                "INSERT INTO linked_sources (linked_source_id, database_id, name) VALUES (3, 7, 'warehouse');" +
                "INSERT INTO domains VALUES (9);" +
                "INSERT INTO domain_links VALUES (9, 'LINKED_SOURCE', 3);" +
                "INSERT INTO data_processes VALUES (20, 3), (21, 3);" +
                "INSERT INTO tables VALUES (10, 3), (11, 3), (12, 3);");
            LinkedSourcesCommandsBase<SqliteConnection> commands = new LinkedSourcesCommandsBase<SqliteConnection>(repository);

            // Source 3 is read by data processes 20 and 21 and by tables 10, 11 and 12, so the
            // expected count is 2 + 3 = 5; counting pairs of a process and a table would give 2 ×
            // 3 = 6 and fail the check.
            var linkedSources = commands.GetLinkedSourcesByDomainWithoutDescription(9, false, true);

            Assert.Equal(new[] { (3, 5) }, linkedSources.Select(x => (x.Id, x.ReferencingCount)));
        }

        [Fact]
        public async Task Object_browser_without_a_list_of_documentations_reads_no_objects()
        {
            using SqliteRepository repository = new SqliteRepository(
                "CREATE TABLE tables (table_id INTEGER, database_id INTEGER);" +
                "INSERT INTO tables VALUES (1, 7), (2, 8);");
            ObjectBrowserCommandsBase<SqliteConnection> commands = new ObjectBrowserCommandsBase<SqliteConnection>(repository);

            // With no list of database ids both the synchronous and asynchronous forms return
            // nothing, even though the tables table has rows; given the list {7}, only table 1 is
            // read and table 2 of database 8 is not.
            Assert.Empty(commands.GetObjectsByDatabaseIDs());
            Assert.Empty(await commands.GetObjectsByDatabaseIDsAsync(CancellationToken.None));
            Assert.Equal(new[] { 1 }, commands.GetObjectsByDatabaseIDs(new List<int> { 7 }).Select(x => x.Id));
        }

        [Fact]
        public void Search_without_specific_custom_fields_finds_objects_by_the_common_words()
        {
            using SqliteRepository repository = new SqliteRepository(
                "CREATE TABLE objects (documentation_id INTEGER, object_id INTEGER, object_type TEXT, name TEXT, title TEXT);" +
                "INSERT INTO objects VALUES (1, 10, 'TABLE', 'orders', NULL), (1, 11, 'TABLE', 'customers', 'Customer orders'), (1, 12, 'TABLE', 'products', NULL);");
            SearchCommandsBase<SqliteConnection> commands = new SearchCommandsBase<SqliteConnection>(repository);

            // Only the TABLE type is searched, with an empty custom-field list and the phrase
            // orders; object 10 matches by name, object 11 only by its title, and object 12
            // matches in neither.
            var results = commands.Search(null, null, new List<string> { "TABLE" }, new List<CustomFieldSearchItem>(), "orders", null);

            // Ids are sorted before comparing, so the order the search returns is not part of the
            // check.
            Assert.Equal(new[] { 10, 11 }, results.Select(x => x.ObjectId.Value).OrderBy(x => x));
        }

        [Fact]
        public void Replacing_a_column_profile_in_the_callers_transaction_is_undone_by_its_rollback()
        {
            using SqliteRepository repository = new SqliteRepository(
                "CREATE TABLE column_profile (column_id INTEGER, type TEXT, row_count INTEGER);" +
                "INSERT INTO column_profile VALUES (10, 'RANGE', 4), (10, 'RANGE', 6), (11, 'RANGE', 1);");
            DataProfilingCommandsBase<SqliteConnection> commands = new DataProfilingCommandsBase<SqliteConnection>(repository);

            // The test opens its own connection on the repository's connection string and starts
            // the transaction the command has to join.
            using (SqliteConnection connection = new SqliteConnection(repository.ConnectionString))
            {
                connection.Open();
                using SqliteTransaction transaction = connection.BeginTransaction(deferred: true);
                commands.InsertOrUpdateColumnProfile(new ColumnProfiledDataObject { ColumnId = 10 }, transaction);
                // Column 10 starts with two profile rows; replacing its profile inside the
                // transaction and then rolling back must leave both, so the count of 2 shows the
                // command wrote only through the given transaction and committed nothing on its
                // own.
                transaction.Rollback();
            }

            Assert.Equal(2, repository.Count("SELECT COUNT(*) FROM column_profile WHERE column_id = 10"));
        }

        [Fact]
        public void Missing_command_file_names_the_resource_it_looked_for()
        {
            using SqliteRepository repository = new SqliteRepository("SELECT 1;");
            ReportsCommandsBase<SqliteConnection> commands = new ReportsCommandsBase<SqliteConnection>(repository);

            // ThrowsAny accepts any exception type; only the message and the inner exception are
            // checked.
            Exception exception = Assert.ThrowsAny<Exception>(() => commands.GetObject(1));

            // The expected resource name is this test assembly's namespace followed by SqlFiles,
            // the Select section, Reports and the method name GetObject with a .sql extension.
            Assert.Contains("Brivitro.Data.Sql.Base.Tests.SqlFiles.Select.Reports.GetObject.sql", exception.Message);
            Assert.IsType<FileNotFoundException>(exception.InnerException);
        }

        [Fact]
        public void Deleting_keys_removes_their_columns_and_custom_field_values_and_keeps_other_keys()
        {
            using SqliteRepository repository = new SqliteRepository(
                "CREATE TABLE unique_constraints (unique_constraint_id INTEGER);" +
                "CREATE TABLE unique_constraints_columns (unique_constraint_id INTEGER, column_id INTEGER);" +
                "CREATE TABLE custom_fields_values (custom_field_id INTEGER, object_type TEXT, object_id INTEGER, value TEXT);" +
                "INSERT INTO unique_constraints VALUES (1), (2), (3);" +
                "INSERT INTO unique_constraints_columns VALUES (1, 10), (1, 11), (2, 12), (3, 13);" +
                "INSERT INTO custom_fields_values VALUES (5, 'KEY', 1, 'a'), (5, 'KEY', 3, 'c'), (5, 'RELATION', 1, 'r');");
            ConstraintsCommandsBase<SqliteConnection> commands = new ConstraintsCommandsBase<SqliteConnection>(repository);

            // Deleting keys 1 and 2 leaves key 3 as the only key row; of four column rows, both of
            // key 1 and the one of key 2 go, leaving key 3's; of three custom field values, key
            // 1's goes while key 3's and the RELATION value with object id 1 stay, since that
            // value is not of type KEY.
            commands.DeleteUniqueConstraints(new[] { 1, 2 });

            Assert.Equal(1, repository.Count("SELECT COUNT(*) FROM unique_constraints"));
            Assert.Equal(1, repository.Count("SELECT COUNT(*) FROM unique_constraints_columns WHERE unique_constraint_id = 3"));
            Assert.Equal(1, repository.Count("SELECT COUNT(*) FROM unique_constraints_columns"));
            Assert.Equal(2, repository.Count("SELECT COUNT(*) FROM custom_fields_values"));
        }
    }
}
