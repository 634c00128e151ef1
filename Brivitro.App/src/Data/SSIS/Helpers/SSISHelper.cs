/*
 * Extracts lineage facts from parsed SSIS pipeline components. It reads table names from a
 * component's name properties or from the first statement parsed out of its SqlCommand. It sorts
 * components into source, destination and middle sets by class id, and resolves names and
 * connection strings against known tables and documented databases. No mutable state is shared;
 * the methods share only the constants and the bracket trim array.
 */
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.SSISConnector;
using Brivitro.SSISConnector.DtsxParser;
using Brivitro.SSISConnector.DtsxParser.XmlModels;
using Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks;
using Parsers;
using Parsers.Domain;
using Parsers.Domain.Statements;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Data.SSIS.Helpers
{
    public static class SSISHelper
    {
        /// <summary>
        /// Brackets that ConnectionPredicate trims from the ends of each dot-separated part of a
        /// table name.
        /// </summary>
        private static readonly char[] trimChars = ['[', ']'];
        public const string FLATFILE = "FlatFile";
        public const string MICROSOFT_FLAT_FILE_DESTINATION_CLASS_ID = "Microsoft.FlatFileDestination";
        public const string MICROSOFT_FLAT_FILE_SOURCE_CLASS_ID = "Microsoft.FlatFileSource";
        public const string MICROSOFT_SQL_SERVER_DESTINATION = "Microsoft.SQLServerDestination";
        public const string DEFAULT_SCHEMA = "dbo";
        public const string OPEN_ROWSET = "OpenRowset";
        public const string OPEN_ROWSET_VARIABLE = "OpenRowsetVariable";
        public const string SQL_COMMAND = "SqlCommand";
        public const string TABLE_OR_VIEW_NAME = "TableOrViewName";
        public const string TABLENAME = "TableName";
        public const string BULK_INSERT_TABLE_NAME = "BulkInsertTableName";
        /// <summary>
        /// Walks every property with a non-empty value and dispatches on its name; all other names,
        /// OpenRowsetVariable among them, add nothing. A null component or property list gives an
        /// empty list. Results keep duplicates and may hold null entries from the SqlCommand path.
        /// </summary>
        public static List<string> GetTableNameFromComponent(PipelineComponent component)
        {
            var resultTables = new List<string>();
            if (component?.Properties == null)
            {
                return resultTables;
            }
            foreach (var property in component.Properties.Where(p => !string.IsNullOrEmpty(p.Value)))
            {
                switch (property.Name)
                {
                    case TABLENAME:
                    case BULK_INSERT_TABLE_NAME:
                    case OPEN_ROWSET:
                    case TABLE_OR_VIEW_NAME:
                        GetTableNameFromProperty(resultTables, property);
                        break;
                    case SQL_COMMAND:
                        GetTableNameFromPropertyWithSqlCommand(component, resultTables, property);
                        break;
                    default:
                        break;
                }
            }

            return resultTables;
        }
        /// <summary>
        /// Parses the SQL text under a time limit, logging before and after. Any exception is
        /// swallowed, so the list keeps whatever was already added.
        /// </summary>
        private static void GetTableNameFromPropertyWithSqlCommand(PipelineComponent component, List<string> tables, PipelineProperty property)
        {
            // Starts as the Null wrapper so the finally block has a writer to release even when
            // GetLogWriter throws.
            LineageLoggerManager.TextWriterWrapper logWriter = LineageLoggerManager.TextWriterWrapper.Null;
            try
            {
                logWriter = LineageLoggerManager.GetLogWriter();
                logWriter.Writer.WriteLine($"Parsing SSIS Component [{component.Name}] property [{property.Name}]");
                List<IStatement> sqlInterpreter = SQLParserHelper.TimedParse(new SqlInterpreter(property.Value, logWriter.Writer), throwOnTimeout: false);
                logWriter.Writer.WriteLine($"Finished parsing SSIS Component [{component.Name}] property [{property.Name}]");
                if (sqlInterpreter is null || sqlInterpreter.Count < 0)
                {
                    return;
                }
                // Only the first parsed statement is used, and only when it is a Query; batches
                // whose first statement is something else add no tables.
                IStatement statement = sqlInterpreter.FirstOrDefault();
                if (statement is not Query query)
                {
                    return;
                }
                foreach (var table in query.Tables)
                {
                    // An identifier can be null, in which case a null name is added.
                    tables.Add(table.Identifier?.Name);
                }
            }
            catch
            {
                return;
            }
            finally
            {
                LineageLoggerManager.StopUsingLogWriter(logWriter);
            }
        }
        private static void GetTableNameFromProperty(List<string> tables, PipelineProperty property)
        {
            // Only backslashes and double quotes are removed; brackets and dots stay, e.g.
            // "[dbo].[Orders]" in quotes becomes [dbo].[Orders].
            tables.Add(property.Value.Replace("\\", "").Replace("\"", ""));
        }
        /// <summary>
        /// Returns a lazily filtered sequence. A component qualifies if its class id is the
        /// description of a SourceComponentEnum value. It also qualifies if it is a managed
        /// component host whose UserComponentTypeName contains "Source" in any case. A null input
        /// gives an empty sequence.
        /// </summary>
        public static IEnumerable<PipelineComponent> FilterSourceComponentsForMatchingColumns(IEnumerable<PipelineComponent> components)
        {
            if (components == null)
            {
                return [];
            }
            var sourceEnumValues = Enum.GetValues<SSISPipelineComponentTypes.SourceComponentEnum>()
                                .Select(e => e.GetDescription());
            string managedComponentHostId = "Microsoft.ManagedComponentHost";

            return components.Where(c => sourceEnumValues.Contains(c.ComponentClassId) ||
                (c.ComponentClassId == managedComponentHostId &&
                    c.Properties != null &&
                    (c.Properties.FirstOrDefault(p => p.Name.Equals("UserComponentTypeName"))?.Value?.Contains("Source", StringComparison.OrdinalIgnoreCase) ?? false)
                )
            );
        }
        /// <summary>
        /// Mirrors the source filter using DestComponentEnum descriptions, and "Dest" in
        /// UserComponentTypeName for managed hosts.
        /// </summary>
        public static IEnumerable<PipelineComponent> FilterDestComponentsForMatchingColumns(IEnumerable<PipelineComponent> components)
        {
            if (components == null)
            {
                return [];
            }
            var destEnumValues = Enum.GetValues<SSISPipelineComponentTypes.DestComponentEnum>()
                                .Select(e => e.GetDescription());
            string managedComponentHostId = "Microsoft.ManagedComponentHost";

            return components.Where(c => destEnumValues.Contains(c.ComponentClassId) ||
                (c.ComponentClassId == managedComponentHostId &&
                    c.Properties != null &&
                    (c.Properties.FirstOrDefault(p => p.Name.Equals("UserComponentTypeName"))?.Value?.Contains("Dest", StringComparison.OrdinalIgnoreCase) ?? false)
                )
            );
        }
        /// <summary>
        /// Tries four case-insensitive passes and returns the first hit. First exact name plus
        /// schema, then name alone in any schema, then "schema.name" against the whole input, then
        /// "[schema].[name]" or "[name]". Example: "dbo.Orders" with no schema fails passes one and
        /// two and matches pass three.
        /// </summary>
        public static TableObject FindTableOrView(
            IEnumerable<TableObject> tablesAndView,
            string tableName,
            string schema = null)
        {
            if (tablesAndView == null || string.IsNullOrEmpty(tableName))
            {
                return null;
            }
            string cleanName = tableName.Replace("\\", "").Replace("\"", "");
            // A null schema becomes empty, so the first pass then only hits tables whose schema is
            // empty.
            string cleanSchema = string.Empty;
            if (schema != null)
            {
                cleanSchema = schema.Replace("\\", "").Replace("\"", "");
            }
            var matchingTable = tablesAndView.FirstOrDefault(t =>
                t.Name != null && t.Schema != null && t.Name.Equals(cleanName, StringComparison.OrdinalIgnoreCase) && t.Schema.Equals(cleanSchema, StringComparison.OrdinalIgnoreCase));
            if (matchingTable == null)
            {
                // Ignores schema, so if several schemas hold the same name, the first in the
                // sequence wins before the qualified passes are tried.
                matchingTable = tablesAndView.FirstOrDefault(t =>
                    t.Name != null && t.Name.Equals(cleanName, StringComparison.OrdinalIgnoreCase));
            }
            if (matchingTable == null)
            {
                matchingTable = tablesAndView.FirstOrDefault(t =>
                    t.Name != null && t.Schema != null && $"{t.Schema}.{t.Name}".Equals(cleanName, StringComparison.OrdinalIgnoreCase));
            }
            if (matchingTable == null)
            {
                matchingTable = tablesAndView.FirstOrDefault(t =>
                    t.Name != null && (t.Schema != null ? $"[{t.Schema}].[{t.Name}]" : $"[{t.Name}]").Equals(cleanName, StringComparison.OrdinalIgnoreCase));
            }
            return matchingTable;
        }
        /// <summary>
        /// Builds a case-sensitive match from connection.Table split on dots. For example,
        /// "[sales].[Orders]" needs schema "sales" and name "Orders". A single part matches that
        /// name with an empty, null or dbo schema. Three or more parts, such as db.schema.table,
        /// match nothing.
        /// </summary>
        public static Func<TableObject, bool> ConnectionPredicate(Connection connection)
        {
            var tableNameParts = connection.Table.Split('.').ToList();
            if (tableNameParts.Count == 2)
            {
                var schema = tableNameParts[0].Trim(trimChars);
                var name = tableNameParts[1].Trim(trimChars);
                return t => t.Schema != null &&
                            t.Schema.Equals(schema) &&
                            t.Name != null &&
                            t.Name.Equals(name);
            }
            else if (tableNameParts.Count == 1)
            {
                var name = tableNameParts[0].Trim(trimChars);
                return t => (string.IsNullOrEmpty(t.Schema) || t.Schema.Equals(DEFAULT_SCHEMA))
                            && t.Name != null && t.Name.Equals(name);
            }
            return t => false;
        }
        /// <summary>
        /// Finds the connection manager by RefId, first in the package's external managers and then
        /// in the project list. It parses that manager's connection string and returns the
        /// databases whose Host and Name equal the data source and catalog exactly,
        /// case-sensitively. Any missing link gives an empty result.
        /// </summary>
        public static IEnumerable<DocumentationObject> GetMatchingDocumentationObjects(
        Package package,
        PipelineComponentConnection connection,
        List<DocumentationObject> databases,
        List<ConnectionManager> projectConnectionManagers)
        {
            var resultDocumentations = new List<DocumentationObject>();
            if (package?.ExternalConnectionManagers == null || connection?.ConnectionManagerRefID == null || databases == null)
            {
                return resultDocumentations;
            }
            var connectionManager = package.ExternalConnectionManagers
                .FirstOrDefault(cm => string.Equals(cm?.RefId, connection?.ConnectionManagerRefID));
            if (connectionManager == null)
            {
                connectionManager = projectConnectionManagers?.FirstOrDefault(cm => string.Equals(cm?.RefId, connection?.ConnectionManagerRefID));
            }
            if (connectionManager == null || connectionManager.ObjectDataType?.ConnectionManager?.ConnectionString == null)
            {
                return resultDocumentations;
            }
            (string dataSource, string initialCatalog) = ParseConnectionString(connectionManager.ObjectDataType.ConnectionManager.ConnectionString);

            if (dataSource == null || initialCatalog == null)
            {
                return resultDocumentations;
            }
            return databases.Where(database => database.Name != null && database.Host != null && database.Host == dataSource && database.Name == initialCatalog);
        }

        /// <summary>
        /// Callers must pass a non-null string, as GetMatchingDocumentationObjects ensures. Each
        /// value is the text after the first ';'-separated part that starts with the exact key,
        /// e.g. "Data Source=srv;Initial Catalog=Sales" gives ("srv", "Sales").
        /// </summary>
        public static (string dataSource, string initialCatalog) ParseConnectionString(string connectionString)
        {
            // Both keys must appear somewhere, otherwise (null, null) is returned.
            if (!connectionString.Contains("Data Source=") || !connectionString.Contains("Initial Catalog="))
            {
                return (null, null);
            }

            var parts = connectionString.Split(';');

            // StartsWith is exact and nothing is trimmed, so a part like " Data Source=srv" after
            // a space yields null even though the Contains check passed.
            string dataSource = parts
                .Where(part => part.StartsWith("Data Source="))
                .Select(part => part.Substring("Data Source=".Length))
                .FirstOrDefault();

            string initialCatalog = parts
                .Where(part => part.StartsWith("Initial Catalog="))
                .Select(part => part.Substring("Initial Catalog=".Length))
                .FirstOrDefault();

            return (dataSource, initialCatalog);
        }
        /// <summary>
        /// Upper-cases the input so "source" and "Source" both map; null or any other text gives
        /// null.
        /// </summary>
        public static ConnectionTypeEnum? GetConnectionTypeEnumByString(string type)
        {
            switch (type?.ToUpper())
            {
                case "SOURCE":
                    return ConnectionTypeEnum.SOURCE;
                case "DESTINATION":
                    return ConnectionTypeEnum.DESTINATION;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Keeps components whose class id is a MidComponentEnum description; null components and
        /// null class ids are skipped.
        /// </summary>
        internal static IEnumerable<PipelineComponent> FilterMidComponentsForMatchingColumns(List<PipelineComponent> pipelineComponents)
        {
            if (pipelineComponents == null) return [];
            var sourceEnumValues = Enum.GetValues<SSISPipelineComponentTypes.MidComponentEnum>()
                                    .Select(e => e.GetDescription());
            return pipelineComponents.Where(c => c?.ComponentClassId != null && sourceEnumValues.Contains(c.ComponentClassId));
        }
        /// <summary>
        /// Unwraps the "#{...}" form, e.g. "#{Conn}" gives "Conn" and "#{}" gives an empty string;
        /// anything else is returned unchanged.
        /// </summary>
        public static string RemoveHashAndBraces(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }

            if (input.StartsWith("#{") && input.EndsWith('}'))
            {
                return input.Length > 2 ? input.Substring(2, input.Length - 3) : input;
            }

            return input;
        }
        /// <summary>
        /// Removes all brackets, then splits on dots. "[dbo].[Orders]" gives ("dbo", "Orders") and
        /// "Orders" gives ("", "Orders"). Empty input or three or more parts give two empty
        /// strings, never null.
        /// </summary>
        public static (string Schema, string TableName) ParseSchemaAndTableName(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return (string.Empty, string.Empty);
            }

            var parts = input.Replace("[", "").Replace("]", "").Split('.');
            if (parts.Length == 2)
            {
                return (parts[0], parts[1]);
            }
            else if (parts.Length == 1)
            {
                return (string.Empty, parts[0]);
            }

            return (string.Empty, string.Empty);
        }
    }
}
