/*
 * Checks the embedded SQL texts against the code and the schema. One test gathers every embedded
 * .sql resource, fills in its custom-parameter fragments and hands each text to a schema check
 * built from the repository creation script. It then collects the names the code loads through
 * LoadedSqlNames, keeps those under the checked prefixes and assemblies, and reports any that is
 * not embedded. The other test builds two texts that the code assembles with UNION, parses them
 * with ScriptDom and checks that every joined SELECT lists the same columns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Brivitro.Data.Sql.SqlServer.Configuration;
using Brivitro.Shared.Enums;
using Microsoft.Data.SqlClient;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Xunit;

namespace Brivitro.Scripts.Tests
{
    public class RepositorySqlTextsTests
    {
        /// <summary>
        /// The repository's SQL texts that are checked: the prefixes (after SqlFiles.) of the texts of
        /// Brivitro.Data.Sql.SqlServer, and the assemblies whose own texts are all in.
        /// </summary>
        private static readonly string[] CheckedPrefixes =
        {
            // the schema, administration and progress
            "Select.Repository.", "Select.Licenses.", "Select.Common.", "Select.Search.", "Select.Progress.", "Select.StewardHub.",
            "Manipulation.Permissions.", "Manipulation.DataFlows.", "Manipulation.Keywords.", "Manipulation.Notifications.",
            "Manipulation.Suggestions.",
            // importing a source, the tables side
            "Synchronization.Tables.", "Synchronization.Checking.", "Synchronization.Dependencies.", "Synchronization.Objects.",
            "Manipulation.ImportTables.", "Manipulation.Objects.", "Manipulation.Dependencies.", "Select.Dependencies.",
            // importing procedures and reports, interface tables and the schema-change history
            "Synchronization.Procedures.", "Synchronization.Reports.", "Select.InterfaceTables.", "Manipulation.InterfaceTables.",
            "Manipulation.Reports.", "Select.ReportsUsage.", "Manipulation.ReportsUsage.", "Select.SchemaImportsAndChanges.",
            "Manipulation.SchemaImportsAndChanges.",
            // browsing and reading the documentation
            "Select.Tables.", "Select.Procedures.", "Select.Reports.", "Select.ObjectBrowser.", "Select.Modules.", "Select.LinkedSources.",
            "Select.CustomConnectors.",
            // editing objects and documentations
            "Manipulation.Tables.", "Manipulation.Procedures.", "Manipulation.Documentations.", "Manipulation.LinkedSources.",
            "Manipulation.CustomConnectors.", "Manipulation.ManualDatabases.", "Manipulation.BasicStatistics.",
            "Select.Documentations.", "Select.ManualDatabases.",
            // glossary, domains and areas, custom fields, lookups
            "Select.Glossaries.", "Manipulation.Glossaries.", "Select.Domains.", "Manipulation.Domains.", "Select.Areas.", "Manipulation.Areas.",
            "Select.CustomFields.", "Manipulation.CustomFields.", "Select.Lookups.", "Manipulation.Lookups.",
            // lineage, the ERD, profiling results and classification
            "Select.DataLineage.", "Manipulation.DataLineage.", "Select.Erd.", "Manipulation.Erd.", "Select.DataProfiling.",
            "Manipulation.DataProfiling.", "Select.Classificator.", "Manipulation.Classificator.",
        };

        /// <summary>
        /// Every name in these assemblies' own namespaces is checked, whatever its prefix.
        /// </summary>
        private static readonly string[] CheckedAssemblies = { "Brivitro.MaterializedCacheRecalculator", "Brivitro.Repository", "Brivitro.Scripts" };

        /// <summary>
        /// Values the callers put in for the {@CUSTOM_PARAMETER_X} fragments, so that a text parses as it would
        /// run. A fragment inside [...] stands for a name (field1), one inside quotes for text; any other takes the
        /// value named here (a key "Text.Name:FRAGMENT" serves that text alone), or nothing.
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
            ["reports_IDs"] = "1, 2",
            ["DATABASE_IDS"] = "1, 2",
            ["database_IDs"] = "1, 2",
            ["LINKED_SOURCE_ID"] = "1",
            ["TABLE_ID"] = "[tr].[pk_table_id]",
            ["JOIN_TABLE_NAME"] = "[tables]",
            ["FILTER"] = "AND [name] LIKE 'a%'",
            ["AND_FILTER"] = "AND [name] LIKE 'a%'",
            ["OR_NOT_FILTER"] = "OR NOT [name] LIKE 'a%'",
            ["TABLE_NAME"] = "[columns]",
            ["ITEM_TYPES"] = "'COLUMN'",
            ["OBJECT_SUBTYPES"] = "'TABLE'",
            ["TRIGGER_TYPES"] = "'TRIGGER'",
            ["REPORTS_IN_TABLES_TABLE"] = "'REPORT'",
            ["REPORT_TYPES_STORED_IN_TABLES_TABLE"] = "'REPORT'",
            ["IDS"] = "1, 2",
            ["tables_IDs"] = "1, 2",
            ["procedures_IDs"] = "1, 2",
            ["LINKED_SOURCES_IDS"] = "1, 2",
            ["CUSTOM_FIELDS_IDS"] = "1",
            ["PROCEDURES_OBJECT_TYPES"] = "'PROCEDURE', 'FUNCTION'",
            ["REPORTS_OBJECT_TYPES"] = "'REPORT', 'DASHBOARD'",
            ["FIELD_NAME"] = "[title]",
            ["UPDATE_FIELDS"] = "[title] = @title",
            ["TEMP_TABLE_NAME"] = "#tmp_tables",
            ["SOURCE_ID"] = "1",
            ["DESTINATION_ID"] = "2",
            ["USER_OBJECTS"] = "1",
            ["DESCRIPTIONS"] = "1",
            ["NAMES"] = "'MANUAL5'",
            ["Manipulation.SchemaImportsAndChanges.UpdateDescription:TABLE_NAME"] = "[tables_changes]",
            // the custom fields open the SET list (no leading comma)
            ["Manipulation.Tables.Columns.UpdateCustomField:CUSTOM_FIELDS"] = "[field1] = N''",
            ["AREAS_IDS"] = "1, 2",
            ["COLUMNS_IDS"] = "1, 2",
            ["LOOKUPS_IDS"] = "1, 2",
            ["DATABASES_CLASSES"] = "'DATABASE', 'GLOSSARY'",
            ["AVAILABLE_TYPES"] = "'TERM', 'RULE'",
            ["EXCLUDED_TYPES"] = "'RULE'",
            ["TOP_RESULTS"] = "TOP 10",
            ["NUMBER_OF_VALUES"] = "10",
            ["CUSTOM_FIELDS_LIMIT"] = "TOP (5)",
            ["CLASSIFICATOR_CUSTOM_FIELDS_CONDITION"] = "WHERE [custom_field_id] NOT IN (1, 2)",
            ["ORDER_BY"] = "ORDER BY [ordinal_position], [title]",
            ["Select.Lookups.GetSuggestedDescriptionByColumnName:TABLE_NAME"] = "[lookups_values]",
            ["Select.Lookups.GetSuggestedDescriptionByColumnName:JOIN_TABLE_NAME"] = "[lookups]",
            ["ROWS"] = "SELECT 1, @type_0, 1, @row_0",
            ["PARENT_QUERY"] = "UPDATE [glossary_terms] SET [parent_id] = NULL, [modified_by] = 'a' WHERE [parent_id] = 1;",
            ["Manipulation.Glossaries.BulkCopyTermsUpdateSingleTerm:UPDATE_FIELDS"] = "[title] = @title,",
            ["OBJECT_FILTER"] = "LOWER([current].[name]) LIKE N'%a%'",
            ["LOOKUP_FILTER"] = "LOWER([current].[name]) LIKE N'%a%'",
            ["DOCUMENTATION_FILTER"] = "LOWER([current].[title]) LIKE N'%a%'",
            ["LINKED_SOURCE_FILTER"] = "LOWER([current].[default_schema] + N'.' + [current].[name]) LIKE N'%a%'",
            ["TABLES_FILTER"] = " AND LOWER([current].[schema] + N'.' + [current].[name]) LIKE N'%a%'",
            ["PROCEDURES_FILTER"] = " AND LOWER([current].[schema] + N'.' + [current].[name]) LIKE N'%a%'",
            ["COLUMNS_FILTER"] = " AND LOWER([current].[title]) LIKE N'%a%'",
            ["PARAMETERS_FILTER"] = " AND LOWER([current].[name]) LIKE N'%a%'",
            ["LOOKUPS_FILTER"] = " AND LOWER([current].[title]) LIKE N'%a%'",
            ["PROCEDURES_PARAMETERS_FILTER"] = " AND LOWER([current_parent].[name] + N'.' + [current].[name]) LIKE N'%a%'",
            ["Select.Glossaries.GetColumnsObjectsFromParentWithDataLinks:TABLES_COLUMNS_FILTER"] = " AND LOWER([current_parent].[name] + N'.' + [current].[name]) LIKE N'%a%'",
            ["Select.Lookups.GetLinkableColumns:TABLES_COLUMNS_FILTER"] = " AND LOWER([td].[name] + N'.' + [t].[name] + N'.' + [c].[name]) LIKE N'%a%'",
            ["PROCESS_IDS"] = "1, 2",
            ["TABLES_IDS"] = "1, 2",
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

        /// <summary>
        /// The assemblies whose embedded .sql resources are collected. The first holds the
        /// repository texts, whose loaded names come from the command classes rather than from
        /// literals, so Skip(1) leaves it out of the literal scan.
        /// </summary>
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
            // Pairs each .sql manifest resource name with its text, across all four assemblies.
            var texts = TextAssemblies.SelectMany(a => a.GetManifestResourceNames().Where(n => n.EndsWith(".sql", StringComparison.Ordinal))
                .Select(n => (Name: n, Text: Read(a, n)))).ToList();
            // Single throws unless exactly one resource has this name.
            var schema = new SchemaNamesCheck(texts.Single(t => t.Name == "Brivitro.Scripts.Scripts.1_create_repository.sql").Text);
            var problems = new List<string>();
            foreach (var (name, text) in texts)
            {
                // Every embedded text is checked, not only the loaded ones. Each problem is
                // prefixed with its resource name so the failure message points at the text.
                problems.AddRange(schema.Problems(WithFragmentValues(name, text)).Select(p => $"{name}: {p}"));
            }

            // The set of embedded names that each loaded name is looked up in.
            var embedded = new HashSet<string>(texts.Select(t => t.Name));
            // Names come from the command classes and from literals in the local-database
            // data-access assembly, the desktop program and the other text assemblies. Distinct
            // merges names found more than once.
            var loaded = LoadedSqlNames.FromCommandClasses()
                .Concat(new[] { typeof(Brivitro.Data.DataAccess.LocalDatabase.Repositories.DocumentationProgressRepository).Assembly.Location, DesktopProgramPath() }
                    .Concat(TextAssemblies.Skip(1).Select(a => a.Location))
                    .SelectMany(LoadedSqlNames.FromLiterals))
                .Distinct();
            // For example, RepositoryTexts + Select.Tables.X.sql is kept, while a repository name
            // under a prefix missing from the list is not checked.
            var checkedNames = loaded.Where(name => CheckedAssemblies.Any(a => name.StartsWith(a + ".", StringComparison.Ordinal))
                || CheckedPrefixes.Any(p => name.StartsWith(LoadedSqlNames.RepositoryTexts + p, StringComparison.Ordinal))).ToList();
            // A command that ends in Async may load the text of its name without Async.
            problems.AddRange(checkedNames.Where(name => !embedded.Contains(name) && !embedded.Contains(Regex.Replace(name, "Async\\.sql$", ".sql")))
                .Select(name => $"{name}: not embedded"));

            // A floor on the count stops the test from passing when name discovery finds too few
            // names to check much.
            Assert.True(checkedNames.Count > 60, $"only {checkedNames.Count} names of the checked texts found in the code");
            // All problems are reported together, one per line, instead of stopping at the first.
            Assert.True(problems.Count == 0, string.Join(Environment.NewLine, problems));
        }

        /// <summary>
        /// The glossary's object search and the custom fields' list are joined in C# with UNION from parts: each
        /// part has to give the same columns in the same order.
        /// </summary>
        [Fact]
        public void The_parts_joined_with_union_in_the_code_give_the_same_columns()
        {
            var configuration = new ConfigurationData("Server=unused", 30, null);
            // Every value of ObjectType is passed to the search builder.
            string search = new GlossarySearch(configuration).Script(Enum.GetValues<SharedObjectTypeEnum.ObjectType>());
            string customFields = new CustomFieldsList(configuration).Text();

            // Eight SELECTs joined by UNION, with Distinct leaving a single column list, show that
            // each part gives the same columns in the same order.
            Assert.Equal(8, UnionColumns("Select.Glossaries.GetObjectsWithDataLinks", search).Count);
            Assert.Single(UnionColumns("Select.Glossaries.GetObjectsWithDataLinks", search).Distinct());
            // Likewise, the custom fields' list must have six parts with one shared column list.
            Assert.Equal(6, UnionColumns("Select.CustomFields.GetCustomFields", customFields).Count);
            Assert.Single(UnionColumns("Select.CustomFields.GetCustomFields", customFields).Distinct());
        }

        /// <summary>
        /// The column names of each SELECT joined by UNION in the text.
        /// </summary>
        private static List<string> UnionColumns(string name, string sql)
        {
            // Fragments are filled in first so the text parses. The argument true turns quoted
            // identifiers on, and any parse error fails the test.
            var fragment = new TSql160Parser(true).Parse(new StringReader(WithFragmentValues(name, sql)), out var errors);
            Assert.Empty(errors);
            var branches = new List<string>();
            var visitor = new UnionBranches(branches);
            // The visitor adds one comma-joined column list per SELECT to branches.
            fragment.Accept(visitor);
            return branches;
        }

        private sealed class UnionBranches : TSqlFragmentVisitor
        {
            private readonly List<string> branches;

            public UnionBranches(List<string> branches) => this.branches = branches;

            public override void Visit(BinaryQueryExpression node)
            {
                // A side that is itself a union is skipped here, because the visitor reaches it as
                // its own node, so each SELECT is added exactly once.
                foreach (var side in new[] { node.FirstQueryExpression, node.SecondQueryExpression }.OfType<QuerySpecification>())
                {
                    // Each column is named by its alias, or else by the last part of its column
                    // reference: [t].[name] AS title gives title, and [t].[id] gives id. Any other
                    // kind of element throws on the cast.
                    branches.Add(string.Join(",", side.SelectElements.Cast<SelectScalarExpression>()
                        .Select(e => e.ColumnName?.Value ?? ((ColumnReferenceExpression)e.Expression).MultiPartIdentifier.Identifiers.Last().Value)));
                }
            }
        }

        /// <summary>
        /// A subclass that exposes the protected builder of the glossary object search.
        /// </summary>
        private sealed class GlossarySearch : Brivitro.Data.Sql.Base.Commands.Select.Glossaries.GlossariesCommandsBase<SqlConnection>
        {
            public GlossarySearch(ConfigurationData configuration) : base(configuration) { }

            public string Script(IEnumerable<SharedObjectTypeEnum.ObjectType> types) => PrepareGetObjectsWithDataLinksScript(types, true);
        }

        /// <summary>
        /// A subclass that exposes the command text of the custom fields' list.
        /// </summary>
        private sealed class CustomFieldsList : Brivitro.Data.Sql.Base.Commands.Select.CustomFields.CustomFieldsCommandsBase<SqlConnection>
        {
            public CustomFieldsList(ConfigurationData configuration) : base(configuration) { }

            public string Text()
            {
                // The command loaded for GetCustomFields, after
                // SetClassificatorCustomFieldsUnionAll with true, gives the text whose parts are
                // compared.
                var command = GetCommand(nameof(GetCustomFields));
                SetClassificatorCustomFieldsUnionAll(command, true);
                return command.CommandText;
            }
        }

        private static string WithFragmentValues(string name, string text) =>
            Regex.Replace(text, @"(?<before>.?)\{@CUSTOM_PARAMETER_(?<name>\w+)\}", m => m.Groups["before"].Value + (m.Groups["before"].Value switch
            {
                "[" => "field1",
                "'" => m.Value.Substring(1),
                _ => FragmentValues.TryGetValue(Regex.Replace(name, @"^.*\.SqlFiles\.|\.sql$", "") + ":" + m.Groups["name"].Value, out var value)
                    || FragmentValues.TryGetValue(m.Groups["name"].Value, out value) ? value : ""
            }));

        private static string Read(Assembly assembly, string name)
        {
            // The name comes from GetManifestResourceNames, so the stream exists.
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
            // Climbs from the output folder to the one that holds the solution file. If no
            // ancestor holds it, root becomes null and the loop throws.
            while (!File.Exists(Path.Combine(root.FullName, "Brivitro.sln")))
            {
                root = root.Parent;
            }

            // Mirrors the last two folder names of the output, so an output folder ending in
            // bin\C\F points at the desktop program's bin\C\F folder.
            return Path.Combine(root.FullName, "Brivitro.App", "bin", output.Parent.Name, output.Name, "Brivitro.App.dll");
        }
    }
}
