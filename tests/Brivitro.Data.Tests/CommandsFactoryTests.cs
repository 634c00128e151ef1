/*
 * Checks which repository command groups CommandsFactory builds for a database type and where
 * their SQL comes from, and how SqlFileReader treats the file names it is given.
 */
using System;
using Brivitro.Data.Commands.Enums;
using Brivitro.Data.Factories;
using Brivitro.Data.Sql.SqlServer.Helpers;
using Microsoft.Data.SqlClient;
using Xunit;

namespace Brivitro.Data.Tests
{
    public class CommandsFactoryTests
    {
        private const string ConnectionString = "Server=repository.example;Database=Brivitro;Integrated Security=true";

        [Fact]
        public void Sql_server_family_gets_command_groups_that_read_sql_from_the_sql_server_assembly()
        {
            // Azure SQL Database counts as the SQL Server family, so its command groups are the
            // shared base classes typed for SqlConnection.
            var commands = CommandsFactory.GetCommands(DatabaseType.AzureSQLDatabase, ConnectionString, null);

            Assert.IsType<Sql.Base.Commands.Select.Reports.ReportsCommandsBase<SqlConnection>>(commands.Select.Reports);
            Assert.IsType<Sql.Base.Commands.Manipulation.Tables.ConstraintsCommandsBase<SqlConnection>>(commands.Manipulation.Constraints);
            Assert.Equal(ConnectionString, commands.Select.ConfigurationData.ConnectionString);
            // The groups keep the given connection string and read their SQL from the SqlFiles
            // folder of the SQL Server assembly.
            Assert.Equal("Brivitro.Data.Sql.SqlServer", commands.Select.ConfigurationData.Assembly.GetName().Name);
            Assert.Equal("SqlFiles", commands.Select.ConfigurationData.SqlFilesPath);
        }

        [Fact]
        public void Other_database_types_get_no_repository_commands()
        {
            // For a type outside that family the factory returns null rather than throwing.
            Assert.Null(CommandsFactory.GetCommands(DatabaseType.Oracle, ConnectionString, null));
        }

        [Fact]
        public void Sql_file_reader_accepts_only_sql_files_and_skips_blank_names()
        {
            SqlFileReader reader = new SqlFileReader();

            // A name without the .sql extension is refused with an ArgumentException.
            Assert.Throws<ArgumentException>(() => reader.ReadSqlFile("Upgrade.txt"));
            // A blank name gives an empty query, and replacing a parameter in it still works.
            Assert.Equal(string.Empty, reader.ReadSqlFile(" ").ReplaceCustomParameter("X", "1").GetQuery());
        }
    }
}
