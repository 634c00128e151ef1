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
            // part 5: editing objects and documentations
            "Manipulation.Tables.", "Manipulation.Procedures.", "Manipulation.Documentations.", "Manipulation.LinkedSources.",
            "Manipulation.CustomConnectors.", "Manipulation.ManualDatabases.", "Manipulation.BasicStatistics.",
            "Select.Documentations.", "Select.ManualDatabases.",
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
            // part 5
            ["IDS"] = "1, 2",
            ["tables_IDs"] = "1, 2",
            ["procedures_IDs"] = "1, 2",
            ["LINKED_SOURCES_IDS"] = "1, 2",
            ["CUSTOM_FIELDS_IDS"] = "1",
            ["PROCEDURES_OBJECT_TYPES"] = "'PROCEDURE', 'FUNCTION'",
            ["REPORTS_OBJECT_TYPES"] = "'REPORT', 'DASHBOARD'",
            ["FIELD_NAME"] = "[title]",
            ["UPDATE_FIELDS"] = "[title] = @title",
            ["SET CUSTOM_FIELDS"] = "[field1] = N''",
            ["TEMP_TABLE_NAME"] = "#tmp_tables",
            ["SOURCE_ID"] = "1",
            ["DESTINATION_ID"] = "2",
            ["USER_OBJECTS"] = "1",
            ["DESCRIPTIONS"] = "1",
            ["NAMES"] = "'MANUAL5'",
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

        // A fragment that opens a SET list takes the value under "SET name" where there is one (a list without a leading
        // comma).
        private static string WithFragmentValues(string text) =>
            Regex.Replace(text, @"(?<before>\bSET |.?)\{@CUSTOM_PARAMETER_(?<name>\w+)\}", m => m.Groups["before"].Value + (m.Groups["before"].Value switch
            {
                "[" => "field1",
                "'" => m.Value.Substring(1),
                "SET " when FragmentValues.TryGetValue("SET " + m.Groups["name"].Value, out var value) => value,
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
