using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

namespace Brivitro.Scripts.Tests
{
    public class RepositorySqlTextsTests
    {
        /// <summary>
        /// The parts of the repository's SQL texts that have landed: the prefixes (after SqlFiles.) of the texts
        /// of Brivitro.Data.Sql.SqlServer, and the assemblies whose own texts are all in. A part adds its
        /// prefixes here when its texts land.
        /// </summary>
        private static readonly string[] LandedPrefixes =
        {
            // part 1: the schema, administration and progress
            "Select.Repository.", "Select.Licenses.", "Select.Common.", "Select.Search.", "Select.Progress.", "Select.StewardHub.",
            "Manipulation.Permissions.", "Manipulation.DataFlows.", "Manipulation.Keywords.", "Manipulation.Notifications.",
            "Manipulation.Suggestions.",
            // part 2: importing a source, the tables side
            "Synchronization.Tables.", "Synchronization.Checking.", "Synchronization.Dependencies.", "Synchronization.Objects.",
            "Manipulation.ImportTables.", "Manipulation.Objects.", "Manipulation.Dependencies.", "Select.Dependencies.",
            // part 3: importing procedures and reports, interface tables and the schema-change history
            "Synchronization.Procedures.", "Synchronization.Reports.", "Select.InterfaceTables.", "Manipulation.InterfaceTables.",
            "Manipulation.Reports.", "Select.ReportsUsage.", "Manipulation.ReportsUsage.", "Select.SchemaImportsAndChanges.",
            "Manipulation.SchemaImportsAndChanges.",
            // part 7: lineage, the ERD, profiling results and classification
            "Select.DataLineage.", "Manipulation.DataLineage.", "Select.Erd.", "Manipulation.Erd.", "Select.DataProfiling.",
            "Manipulation.DataProfiling.", "Select.Classificator.", "Manipulation.Classificator.",
        };

        private static readonly string[] LandedAssemblies = { "Brivitro.MaterializedCacheRecalculator", "Brivitro.Repository", "Brivitro.Scripts" };

        /// <summary>
        /// Values the callers put in for the {@CUSTOM_PARAMETER_X} fragments, so that a text parses as it would
        /// run. A fragment inside [...] stands for a name (field1), one inside quotes for text; any other takes the
        /// value named here, or nothing.
        /// </summary>
        private static readonly Dictionary<string, string> FragmentValues = new Dictionary<string, string>
        {
            ["DOCUMENTATIONS"] = "1, 2",
            ["DOMAINS"] = "1, 2",
            ["TYPES"] = "'TABLE', 'VIEW'",
            ["OBJECT_TYPES"] = "'TABLE', 'VIEW'",
            ["CUSTOM_FIELD"] = "[field1]",
            ["FIELD_NAME_TO_JOIN"] = "'field1'",
            ["CUSTOM_FIELDS_COLUMNS"] = ", CASE WHEN [current].[field1] = @word THEN 1 ELSE 0 END AS [found_in_field1]",
            ["CUSTOM_FIELDS_CONDITION"] = " OR [current].[field1] = @word",
            ["TABLES_OBJECT_TYPES"] = "'TABLE', 'VIEW'",
            ["TABLES_OBJECT_TYPES_WITH_DEPENDENCY_SUPPORT"] = "'TABLE', 'VIEW'",
            ["PROCEDURES_OBJECT_TYPES_WITH_DEPENDENCY_SUPPORT"] = "'PROCEDURE', 'FUNCTION'",
            ["IDS"] = "1, 2",
            ["reports_IDs"] = "1, 2",
            ["FIELD_NAME"] = "[field1]",
            ["TABLE_NAME"] = "[tables_changes]",
            ["ITEM_TYPES"] = "'COLUMN'",
            ["OBJECT_SUBTYPES"] = "'TABLE'",
            ["TRIGGER_TYPES"] = "'TRIGGER'",
            ["PROCEDURES_OBJECT_TYPES"] = "'PROCEDURE', 'FUNCTION'",
            ["REPORTS_OBJECT_TYPES"] = "'REPORT'",
            ["REPORTS_IN_TABLES_TABLE"] = "'REPORT'",
            ["REPORT_TYPES_STORED_IN_TABLES_TABLE"] = "'REPORT'",
            ["UPDATE_FIELDS"] = "[field1] = @update_field_0",
            // part 7
            ["PROCESS_IDS"] = "1, 2",
            ["DATABASE_IDS"] = "1, 2",
            ["TABLES_IDS"] = "1, 2",
            ["TEMP_TABLE_NAME"] = "#temp_processes_to_query",
            ["CONDITION"] = "([c].[field1] IS NOT NULL AND [c].[field1] <> '')",
            ["CUSTOM_FIELD_FIELD_NAME"] = "[stats].[field_name]",
            ["CUSTOM_FIELD_COLUMN_FIELD_NAME"] = "[c].[field1]",
            ["GROUP_BY_CUSTOM_FIELD_FIELD_NAME"] = ",[stats].[field_name]",
            ["COLUMN_PARENT_TABLE_NAME"] = "[tables]",
            ["COLUMN_PARENT_FK_COLUMN_NAME"] = "table_id",
            ["DATABASES_IDS_CONDITION"] = "AND db.database_id IN ('1', '2')",
            ["RUL_FIELD_VALUES"] = "'[' + rul.custom_field_1_value + ']'",
            ["TERM_CUSTOM_FIELDS"] = "'[' + term.field1 + ']'",
            ["TERM_CUSTOM_FIELDS_WITH_NULLS"] = "term.field1, null, null, null, null",
            ["TERM_FIELD_CONDITION"] = "(isnull(term.field1, '') <> '')",
            ["COL_CUSTOM_FIELDS_WITH_NULLS"] = "col.field1, null, null, null, null",
            ["FIELD_CONDITION"] = "(isnull(field1, '') <> '')",
            ["CLAS_FIELD_VALUES_WITH_NULLS"] = "clas.field_1_value, null, null, null, null",
            ["CLAS_FIELD_VALUE_CONDITION"] = "(isnull(clas.field_1_value, '') <> '')",
        };

        private static readonly Assembly[] TextAssemblies =
        {
            typeof(Brivitro.Data.Sql.SqlServer.Configuration.ConfigurationData).Assembly,
            typeof(Brivitro.MaterializedCacheRecalculator.CacheDataFlows.CacheDataFlowsRecalculationQueryProvider).Assembly,
            typeof(Brivitro.Repository.Services.RepositoryValidator).Assembly,
            typeof(RepositoryFileReader).Assembly,
        };

        [Fact]
        public void Every_text_the_code_loads_is_embedded_parses_and_names_only_what_the_schema_creates()
        {
            var texts = TextAssemblies.SelectMany(a => a.GetManifestResourceNames().Where(n => n.EndsWith(".sql", StringComparison.Ordinal))
                .Select(n => (Name: n, Text: Read(a, n)))).ToList();
            var schema = new SchemaNamesCheck(texts.Single(t => t.Name == "Brivitro.Scripts.Scripts.1_create_repository.sql").Text);
            var problems = new List<string>();
            foreach (var (name, text) in texts)
            {
                problems.AddRange(schema.Problems(WithFragmentValues(text)).Select(p => $"{name}: {p}"));
            }

            var embedded = new HashSet<string>(texts.Select(t => t.Name));
            var loaded = LoadedSqlNames.FromCommandClasses()
                .Concat(new[] { typeof(Brivitro.Data.DataAccess.LocalDatabase.Repositories.DocumentationProgressRepository).Assembly.Location, DesktopProgramPath() }
                    .Concat(TextAssemblies.Skip(1).Select(a => a.Location))
                    .SelectMany(LoadedSqlNames.FromLiterals))
                .Distinct();
            var landed = loaded.Where(name => LandedAssemblies.Any(a => name.StartsWith(a + ".", StringComparison.Ordinal))
                || LandedPrefixes.Any(p => name.StartsWith(LoadedSqlNames.RepositoryTexts + p, StringComparison.Ordinal))).ToList();
            // A command that ends in Async may load the text of its name without Async.
            problems.AddRange(landed.Where(name => !embedded.Contains(name) && !embedded.Contains(Regex.Replace(name, "Async\\.sql$", ".sql")))
                .Select(name => $"{name}: not embedded"));

            Assert.True(landed.Count > 60, $"only {landed.Count} names of the landed parts found in the code");
            Assert.True(problems.Count == 0, string.Join(Environment.NewLine, problems));
        }

        private static string WithFragmentValues(string text) =>
            Regex.Replace(text, @"(?<before>.?)\{@CUSTOM_PARAMETER_(?<name>\w+)\}", m => m.Groups["before"].Value + (m.Groups["before"].Value switch
            {
                "[" => "field1",
                "'" => m.Value.Substring(1),
                _ => FragmentValues.TryGetValue(m.Groups["name"].Value, out var value) ? value : ""
            }));

        private static string Read(Assembly assembly, string name)
        {
            using var reader = new StreamReader(assembly.GetManifestResourceStream(name));
            return reader.ReadToEnd();
        }

        /// <summary>
        /// The desktop program, built beside this project (same configuration) but not loaded.
        /// </summary>
        private static string DesktopProgramPath()
        {
            var output = new DirectoryInfo(AppContext.BaseDirectory);
            var root = output;
            while (!File.Exists(Path.Combine(root.FullName, "Brivitro.sln")))
            {
                root = root.Parent;
            }

            return Path.Combine(root.FullName, "001_BrivitroApp", "bin", output.Parent.Name, output.Name, "Brivitro.App.dll");
        }
    }
}
