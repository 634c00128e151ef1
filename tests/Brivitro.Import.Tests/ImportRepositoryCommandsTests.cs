/*
 * Builds the SQL batches of the import repository command classes and runs them through the T-SQL
 * parser to check their syntax and shape. Parse fails the test on any syntax error, and All
 * gathers every fragment of one type through a visitor, so the tests can inspect UPDATE targets or
 * the column list and select list of an INSERT.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Brivitro.Import.ImportRepositoryOperationsCommands;
using Brivitro.Import.Interfaces;
using Microsoft.Data.SqlClient;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Xunit;

namespace Brivitro.Import.Tests
{
    /// <summary>
    /// The import's repository steps run on SQL Server, which cannot run here: these check the batches they build,
    /// parsed with the T-SQL parser.
    /// </summary>
    public class ImportRepositoryCommandsTests
    {
        /// <summary>
        /// Shared parameter objects passed to every batch builder; no batch is executed, so their
        /// values matter only to the builders.
        /// </summary>
        private static readonly SqlParameter DatabaseId = new SqlParameter("@database_id", 1);
        private static readonly SqlParameter UpdateId = new SqlParameter("@update_id", 2);

        /// <summary>
        /// The tables command class is created by reflection from the assembly that holds the
        /// interface; passing true lets Activator use a non-public constructor. The type name must
        /// match exactly, or creation fails.
        /// </summary>
        private static ITmpImportObjectsOperationsCommands TablesCommands() =>
            (ITmpImportObjectsOperationsCommands)Activator.CreateInstance(typeof(ITmpImportObjectsOperationsCommands).Assembly
                .GetType("Brivitro.Import.ImportRepositoryOperationsCommands.TmpImportTablesOperationsCommands"), true);

        private static TSqlFragment Parse(string sql)
        {
            // The true argument turns quoted identifiers on; syntax errors are returned in errors
            // instead of being thrown.
            var fragment = new TSql160Parser(true).Parse(new StringReader(sql), out var errors);
            // The failure message lists each error with its line, so a broken batch shows where
            // parsing stopped.
            Assert.True(errors.Count == 0, string.Join("; ", errors.Select(e => $"line {e.Line}: {e.Message}")));
            return fragment;
        }

        private sealed class Collector<T> : TSqlFragmentVisitor where T : TSqlFragment
        {
            public List<T> Found { get; } = new List<T>();
            /// <summary>
            /// Visit(TSqlFragment) is called for every node of the tree, so testing each node for T
            /// collects all matching fragments, nested ones included.
            /// </summary>
            public override void Visit(TSqlFragment fragment)
            {
                if (fragment is T found)
                    Found.Add(found);
            }
        }

        private static List<T> All<T>(TSqlFragment fragment) where T : TSqlFragment
        {
            var collector = new Collector<T>();
            fragment.Accept(collector);
            return collector.Found;
        }

        [Fact]
        public void CustomFieldsBatchesParse()
        {
            // Only that the custom-field batches parse is checked; their content is not examined.
            Parse(new TmpImportUniqueConstraintsOperationsCommands().UpdateUniqueConstraintsCustomFields(DatabaseId, UpdateId));
            Parse(new TmpImportTablesTriggersOperationsCommands().UpdateTriggersCustomFields(DatabaseId, UpdateId));
        }

        [Fact]
        public void EmptyExternalIdsOfStagedObjectsAreCleared()
        {
            // Each key is the staging table that the command's UpdateObjectsEmptyExternalId batch
            // must update.
            var commands = new Dictionary<string, ITmpImportObjectsOperationsCommands>
            {
                ["tmp_import_tables"] = TablesCommands(),
                ["tmp_import_procedures"] = new TmpImportProceduresOperationsCommands(),
                ["tmp_import_reports"] = new TmpImportReportsOperationsCommands(),
            };

            foreach (var (stagingTable, command) in commands)
            {
                // Each UPDATE target is cast to NamedTableReference and reduced to its bare table
                // name, without schema; a target of another kind makes the cast throw.
                var updated = All<UpdateSpecification>(Parse(command.UpdateObjectsEmptyExternalId(DatabaseId, UpdateId)))
                    .Select(u => ((NamedTableReference)u.Target).SchemaObject.BaseIdentifier.Value);
                // Contains rather than Equal: a batch may update further tables as long as its own
                // staging table is among them.
                Assert.Contains(stagingTable, updated);
            }
        }

        [Fact]
        public void NewTablesRecordTheServerTimeAndTheLogin()
        {
            // The server time is passed as DBNull; its value is not checked, only that
            // synchronization_date is filled through COALESCE.
            var serverTime = new SqlParameter("@server_time", DBNull.Value);
            var user = new SqlParameter("@user_name", "importer");
            // The same parameter fills both user arguments; Single requires the batch to hold
            // exactly one INSERT.
            var insert = All<InsertSpecification>(Parse(TablesCommands().InsertObjects(DatabaseId, UpdateId, user, user, serverTime))).Single();
            // Columns are compared by their last identifier part, so a prefixed column still
            // matches by its bare name.
            var columns = insert.Columns.Select(c => c.MultiPartIdentifier.Identifiers.Last().Value).ToList();
            // The insert must be an INSERT with a plain SELECT whose elements are all scalar
            // expressions, or a cast throws; values then pair with columns by position.
            var values = ((QuerySpecification)((SelectInsertSource)insert.InsertSource).Select).SelectElements.Cast<SelectScalarExpression>().ToList();

            // Equal counts make pairing column i with select element i meaningful.
            Assert.Equal(columns.Count, values.Count);
            Assert.IsType<CoalesceExpression>(values[columns.IndexOf("synchronization_date")].Expression);
            // synchronized_by must come from the SUSER_SNAME function, not from the user name
            // parameter; case is ignored because T-SQL function names are case-insensitive.
            var synchronizedBy = Assert.IsType<FunctionCall>(values[columns.IndexOf("synchronized_by")].Expression);
            Assert.Equal("suser_sname", synchronizedBy.FunctionName.Value, ignoreCase: true);
        }
    }
}
