using System;
using System.IO;
using System.Linq;
using Brivitro.Data.Sql.Base.Commands.Manipulation.Tables;
using Brivitro.Data.Sql.Base.Commands.Select.Reports;
using Brivitro.Data.Sql.Base.Commands.Select.ReportsUsage;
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

            var all = commands.GetObjectsByDatabase(7, null);
            var activeReports = commands.GetObjectsByDatabase(7, SharedObjectTypeEnum.ObjectType.Report, "D");

            Assert.Equal(new[] { 1, 2, 3 }, all.Select(x => x.Id));
            Assert.Equal("DASHBOARD", all[1].ObjectType);
            Assert.Equal(new[] { 1 }, activeReports.Select(x => x.Id));
        }

        [Fact]
        public void Missing_command_file_names_the_resource_it_looked_for()
        {
            using SqliteRepository repository = new SqliteRepository("SELECT 1;");
            ReportsCommandsBase<SqliteConnection> commands = new ReportsCommandsBase<SqliteConnection>(repository);

            Exception exception = Assert.ThrowsAny<Exception>(() => commands.GetObject(1));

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

            commands.DeleteUniqueConstraints(new[] { 1, 2 });

            Assert.Equal(1, repository.Count("SELECT COUNT(*) FROM unique_constraints"));
            Assert.Equal(1, repository.Count("SELECT COUNT(*) FROM unique_constraints_columns WHERE unique_constraint_id = 3"));
            Assert.Equal(1, repository.Count("SELECT COUNT(*) FROM unique_constraints_columns"));
            Assert.Equal(2, repository.Count("SELECT COUNT(*) FROM custom_fields_values"));
        }
    }
}
