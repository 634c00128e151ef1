/*
 * These tests profile columns and run a data-quality rule against the live test servers through
 * DataProfiler and the rule processor. Source builds a DatabaseRow from the test database with a
 * connection string in the provider's own format, and returns the schema to use: public on
 * PostgreSQL, the database name on MariaDB. Column builds a navigation object and fills its
 * private repository column by reflection, so profiling gets a column name and data type without a
 * repository. Profiling makes the command set and the profiling type the same way the profiling
 * form does.
 */
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.DataProfiling.Enums;
using Brivitro.App.DataProfiling.Models;
using Brivitro.App.DataProfiling.Tools;
using Brivitro.App.DataQuality.Services;
using Brivitro.DataQuality.Models;
using Brivitro.DataSources.Commands;
using Brivitro.DataQuality.Services;
using Brivitro.DataSources.Common.Enums;
using Brivitro.DataSources.Factories;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Model.Data.DataProfiling;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools.Utils;
using Brivitro.Tests.Shared;
using Xunit;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// Profiling and a data-quality rule on the test databases (tests/test-databases.json), through the classes the
    /// program calls; the repository's part (column name and type, the rule instance) is given in memory.
    /// </summary>
    public class SourceProfilingTests
    {
        /// <summary>
        /// This data lets each theory run once on PostgreSQL and once on MariaDB.
        /// </summary>
        public static TheoryData<SharedDatabaseTypeEnum.DatabaseType> Servers => new()
        {
            SharedDatabaseTypeEnum.DatabaseType.PostgreSql,
            SharedDatabaseTypeEnum.DatabaseType.MariaDb
        };

        private static (DatabaseRow, string) Source(SharedDatabaseTypeEnum.DatabaseType type)
        {
            var postgreSql = type == SharedDatabaseTypeEnum.DatabaseType.PostgreSql;
            var db = postgreSql ? TestDatabase.PostgreSql : TestDatabase.MariaDb;
            var connectionString = postgreSql
                ? $"Host={db.Host};Port={db.Port};Database={db.Database};Username={db.User};Password={db.Password}"
                : $"Server={db.Host};Port={db.Port};Database={db.Database};User ID={db.User};Password={db.Password}";
            // On MariaDB the database itself serves as the schema.
            return (new DatabaseRow(type) { UserProvidedConnectionString = connectionString }, postgreSql ? "public" : db.Database);
        }

        private static ColumnNavigationObject Column(string schema, string table, string name, string dataType, string valuesListMode)
        {
            // The values-list mode comes from the caller, and the list is capped at TEN rows.
            var column = new ColumnNavigationObject(new TableNavigationObject(new TableSimpleData(1, table, null, schema, null, null, null)),
                new ColumnProfiledDataObject { ValuesListMode = valuesListMode, ValuesListRowsCount = TopAllRandomEnum.TEN }, 1, null, 1, null);
            // The column as the repository read gives it.
            typeof(ColumnNavigationObject).GetField("repositoryColumn", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(column, new Brivitro.Repository.EntityFrameworkModel.Models.Columns { Name = name, Datatype = dataType });
            // Both private fields are set together: the repository column value and the flag
            // saying it has been loaded.
            typeof(ColumnNavigationObject).GetField("repositoryColumnLoaded", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(column, true);
            return column;
        }

        /// <summary>The profiling commands of the source as the profiling form makes them.</summary>
        private static (CommandsSet, ProfilingDatabaseTypeEnum.ProfilingDatabaseType, string) Profiling(SharedDatabaseTypeEnum.DatabaseType type)
        {
            var (databaseRow, schema) = Source(type);
            // The profiling type is derived from the row's database type and whether it uses a
            // custom connector.
            var profilingType = ProfilingDatabaseTypeEnum.GetProfilingDatabaseTypeEnum(databaseRow.Type, databaseRow.IsCustomConnector);
            var commandsSet = CommandsFactory.GetDbConnectionCommands(profilingType, ConnectionDataHelper.Get(profilingType, databaseRow),
                CommandsWithTimeout.Timeout, databaseRow.Connection);
            // This is called before any profiling query, the same way the profiling form calls it.
            commandsSet.KeepAndUseOneConnectionInProfiling();
            return (commandsSet, profilingType, schema);
        }

        [Theory]
        [MemberData(nameof(Servers))]
        public async Task Profiling_a_column_gives_its_counts_values_and_sample(SharedDatabaseTypeEnum.DatabaseType type)
        {
            var (commandsSet, profilingType, schema) = Profiling(type);

            var email = Column(schema, "customers", "email", "varchar(200)", TopAllRandomEnum.TOP);
            // The customers table has four rows.
            Assert.Equal(4, await DataProfiler.GetTableRowCounterAsync(email.Table, CancellationToken.None, commandsSet));
            var emails = await DataProfiler.GetColumnProfiledDataModelAsync(email, commandsSet, profilingType, new CancellationTokenSource(), null, ProfilingType.Full);

            Assert.False(email.ErrorOccurred, email.ErrorMessage);
            // The four email values split into 1 null and 3 distinct values, each occurring once,
            // so none are repeated and none are empty.
            Assert.Equal<(long?, long?, long?, long?, long?)>((4, 1, 3, 0, 0), (emails.RowCount, emails.ValuesNullRowCount, emails.ValuesDistinctRowCount, emails.ValuesNondistinctRowCount, emails.ValuesEmptyRowCount));
            Assert.Equal(("alice@example.com", "dorothy@example.com"), (emails.ValueMinString, emails.ValueMaxString));
            // TOP mode lists the three non-null values; they are sorted here because their order
            // is not checked.
            Assert.Equal(new[] { "alice@example.com", "carl-at-example", "dorothy@example.com" }, email.FieldMostCommonlyUsedValues.Select(x => x.Value).OrderBy(x => x));
            // PostgreSQL has no count of default values; MariaDB's email has no default.
            Assert.Equal(type == SharedDatabaseTypeEnum.DatabaseType.PostgreSql ? null : (long?)0, emails.ValuesDefaultRowCount);

            // RANDOM mode on total fills ObjectSampleData with sample rows.
            var total = Column(schema, "orders", "total", "decimal(10,2)", TopAllRandomEnum.RANDOM);
            var totals = await DataProfiler.GetColumnProfiledDataModelAsync(total, commandsSet, profilingType, new CancellationTokenSource(), null, ProfilingType.Full);

            Assert.False(total.ErrorOccurred, total.ErrorMessage);
            // All four totals differ and none is null; the smallest is 20.5 and the largest is
            // 250.
            Assert.Equal<(long?, long?, long?, double?, double?)>((4, 0, 4, 20.5, 250), (totals.RowCount, totals.ValuesNullRowCount, totals.ValuesDistinctRowCount, totals.ValueMin, totals.ValueMax));
            // Each sample row has a single cell. It is converted to decimal so the comparison does
            // not depend on which numeric type the provider returns.
            Assert.Equal(new[] { 20.5m, 99.99m, 120m, 250m }, total.ObjectSampleData.Values.Select(row => System.Convert.ToDecimal(row.Single())).OrderBy(x => x));
        }

        [Fact]
        public async Task Profiling_a_PostgreSql_date_column_gives_its_range_and_values()
        {
            var (commandsSet, profilingType, schema) = Profiling(SharedDatabaseTypeEnum.DatabaseType.PostgreSql);

            var orderedOn = Column(schema, "orders", "ordered_on", "date", TopAllRandomEnum.TOP);
            var dates = await DataProfiler.GetColumnProfiledDataModelAsync(orderedOn, commandsSet, profilingType, new CancellationTokenSource(), null, ProfilingType.Full);

            Assert.False(orderedOn.ErrorOccurred, orderedOn.ErrorMessage);
            // The ordered_on column has one null and two distinct dates, and those two dates bound
            // its range.
            Assert.Equal<(long?, long?, System.DateTime?, System.DateTime?)>((1, 2, new(2024, 1, 15), new(2024, 3, 1)),
                (dates.ValuesNullRowCount, dates.ValuesDistinctRowCount, dates.ValueMinDate, dates.ValueMaxDate));
            // The most common values are the two distinct non-null dates.
            Assert.Equal(2, orderedOn.FieldMostCommonlyUsedValues.Count());
        }

        [Theory]
        [MemberData(nameof(Servers))]
        public void Data_quality_rule_counts_the_failed_rows(SharedDatabaseTypeEnum.DatabaseType type)
        {
            var (databaseRow, schema) = Source(type);
            // This registers the program's services in the static container before a scope is
            // begun and resolved from.
            BrivitroDesktopController.RegisterServices();
            using var scope = BrivitroDesktopController.Container.BeginLifetimeScope();
            var rule = new DqRuleInstances
            {
                RuleInstanceId = 1,
                Rule = new DqRuleDefinitions { Name = "Name too long", Type = "SQL", Definition = "SELECT * FROM {{ table_name }} WHERE brivitro.length({{ column_name }}) > 4" }
            };

            // Prerequisites are prepared from the source row. The repository side is supplied as a
            // successful Result naming the column "name" of table customers in the source's
            // schema.
            var run = scope.Resolve<IRuleInstanceProcessor>().ProcessRuleInstance(rule,
                scope.Resolve<IDataQualityPrerequisitesProvider>().PreparePrerequisites(databaseRow),
                Result.Success(new RuleInstanceObjectRepositoryData("name", 1, "A", "customers", schema, 1, "A", type)));

            // The collected errors must render as an empty string before the count is trusted.
            Assert.Equal(string.Empty, run.Errors.ToString());
            // Two customers' names fail the length check.
            Assert.Equal(2, run.Result.NumberOfRowsThatFailedRule);
        }

        /// <summary>A rule's lookup values are the lookup's values stored as approved (code 1), not its rejected one (code 3).</summary>
        [Fact]
        public void Data_quality_rule_gets_the_lookups_approved_values()
        {
            var stored = new[] { new LookupsValues { LookupId = 3, Value = "PL", Status = "\u0001" }, new LookupsValues { LookupId = 3, Value = "XX", Status = "\u0003" } };
            // Moq builds a unit of work whose LookupValues.Query() returns the stored rows as an
            // IQueryable.
            var repository = Moq.Mock.Of<Data.MetadataServer.IUnitOfWork>(x => x.LookupValues.Query() == stored.AsQueryable());

            // Of lookup 3's two stored values, only "PL" is returned.
            Assert.Equal(new[] { "PL" }, new DesktopLookupValuesVariableProcessorRepositoryDataProvider(repository).GetLookupApprovedValues(3));
        }
    }
}
