/*
 * Gathers the small steps of Power BI lineage building: mapping model tables to stored dataset
 * rows, deriving table and file names, finding documentation database ids by host and database,
 * building column-flow rows, and turning a partition's embedded SQL into parsed statements.
 * Normalize and NormalizeWithDots produce the lookup keys that PowerBiNormalizedTableMatcher
 * builds and searches. The methods share no state. ParseSqlQuery borrows a shared log writer and
 * hands it back in its finally block whether parsing succeeds or fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Import.Models;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using Brivitro.Helpers.Extensions;
using Parsers;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Brivitro.App.Data.PowerBiReportsAndDatasets.Helpers
{
    /// <summary>
    /// Provides helper methods for PowerBI lineage processing, including SQL parsing, table and column matching,
    /// and creation of lineage data rows. Supports both internal and external tables, as well as special path handling
    /// for SSAS Tabular and custom SQL queries. Includes normalization utilities for robust name matching and extraction
    /// of documentation IDs by host and database.
    /// </summary>
    public static class PowerBiLineagesHelper
    {
        
        /// <summary>
        /// Builds a lookup from model table ID to the dataset row already stored for that table.
        /// Null entries and tables whose external id has no stored row are left out.
        /// </summary>
        internal static Dictionary<double, ObjectRow> GetFilteredListDatasetTables(
            List<Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI.Tables> listTables, ObjectRow datasetMainObject,
            Dictionary<string, ObjectRow> datasetRowsByExternalId)
        {
            Dictionary<Double, ObjectRow> datasetTablesByIds = new Dictionary<double, ObjectRow>();

            foreach (Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI.Tables currentTable in listTables.Where(t => t != null))
            {
                var datasetTableExternalId = PowerBiHelper.GetDatasetTableExternalId(datasetMainObject, currentTable);
                if (datasetRowsByExternalId.TryGetValue(datasetTableExternalId, out ObjectRow datasetTable))
                {
                    // Indexer assignment means a repeated table ID keeps the last matching row
                    // instead of throwing.
                    datasetTablesByIds[currentTable.ID] = datasetTable;
                }
            }
            return datasetTablesByIds;
        }

        /// <summary>
        /// Strips a leading "datasetName." from the table name. For dataset "Sales" and table
        /// "Sales.Orders", the result is "Orders". A null table gives an empty string, and a table
        /// name without that prefix is returned unchanged.
        /// </summary>
        internal static string GetNormalizedDatasetTableName(ObjectRow datasetTable, ObjectRow datasetObject) 
        {
            var datasetTableName = datasetTable?.Name ?? string.Empty;
            if (datasetObject?.Name != null && datasetObject.Name.Length < datasetTableName.Length && datasetTableName.StartsWith(datasetObject.Name + "."))
            {
                datasetTableName = datasetTableName.Substring(datasetObject.Name.Length + 1);
            }
            return datasetTableName;
        }

        /// <summary>
        /// Yields a file name only when at least one datasource table is of type Structure and a
        /// partition exists. Otherwise it returns null, so file-name matching is skipped.
        /// </summary>
        internal static string GetFileNameFromPartition(Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI.Partitions partition, List<TableObject> datasourceTables)
        {
            if (datasourceTables.Any(table => table.ObjectType == SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Structure)) && partition != null)
            {
                return PowerBiRegexHelper.ExtractFileName(partition.QueryDefinition);
            }
            return null;
        }

        /// <summary>
        /// Prefers the name of the first table storage whose TableID equals the origin id, after
        /// removing a trailing parenthesized number. It falls back to datasetTableName when the
        /// list is empty, the id is null, or no storage has a usable name.
        /// </summary>
        internal static string GetOriginTableName(List<Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI.TableStorages> listTableStorages, double? datasetOriginId, string datasetTableName)
        {
            if (!listTableStorages.IsNullOrEmpty() && datasetOriginId != null)
            {
                var tableStorage = listTableStorages.FirstOrDefault(t => t.TableID == datasetOriginId);
                if (!string.IsNullOrWhiteSpace(tableStorage?.Name))
                {
                    return PowerBiRegexHelper.RemoveTrailingNumberInParentheses(tableStorage.Name);
                }
            }
            return datasetTableName;
        }
        
        /// <summary>
        /// A null connection gives an empty sequence. Host and database name are compared
        /// case-insensitively, and documentations with a null Host or Name never match. The result
        /// is deferred LINQ, so it reflects the list at the time it is enumerated.
        /// </summary>
        public static IEnumerable<int> GetDocumentationsIds(List<DocumentationObject> documentations, ConnectionDetails connectionDetails)
        {
            if (connectionDetails == null)
            {
                return Array.Empty<int>();
            }

            return documentations.Where(db => db.Host != null && db.Host.Equals(connectionDetails.Host, StringComparison.InvariantCultureIgnoreCase) && db.Name != null && db.Name.Equals(connectionDetails.DatabaseName, StringComparison.InvariantCultureIgnoreCase)).Select(doc => doc.DatabaseId);
        }
        
        /// <summary>
        /// Same filter with explicit server and database strings. A null server or database matches
        /// nothing, because Equals with null returns false.
        /// </summary>
        public static IEnumerable<int> GetDocumentationsIds(List<DocumentationObject> documentations, string server, string database)
        {
            return documentations
                .Where(db => db.Host != null && db.Host.Equals(server, StringComparison.InvariantCultureIgnoreCase) && db.Name != null && db.Name.Equals(database, StringComparison.InvariantCultureIgnoreCase))
                .Select(doc => doc.DatabaseId);
        }

        /// <summary>
        /// Matches on host alone, so every documented database on that server contributes its id.
        /// </summary>
        public static IEnumerable<int> GetDocumentationsIds(List<DocumentationObject> documentations, string server)
        {
            return documentations
                .Where(db => db.Host != null && db.Host.Equals(server, StringComparison.InvariantCultureIgnoreCase))
                .Select(doc => doc.DatabaseId);
        }
        /// <summary>
        /// Normalizes a string by removing spaces, hyphens and underscores and converting it to lowercase.
        /// </summary>
        public static string Normalize(string input)
        {
            // Null becomes an empty string, so callers always get a usable dictionary key.
            if (input == null) return string.Empty;
            var sb = new StringBuilder(input.Length);
            foreach (var ch in input)
            {
                // For example, "Sales_Order-Line" becomes "salesorderline". The result is
                // lowercased with char.ToLower, which follows the current culture.
                if (ch == ' ' || ch == '-' || ch == '_') continue;
                sb.Append(char.ToLower(ch));
            }
            return sb.ToString();
        }

        public static string NormalizeWithDots(string input)
        {
            if (input == null) return string.Empty;
            var sb = new StringBuilder(input.Length);
            foreach (var ch in input)
            {
                if (ch == ' ' || ch == '-' || ch == '_') continue;
                // Dropping dots lets "dbo.Orders" become "dboorders". That matches the matcher's
                // keys, which are built by joining schema and name with no separator.
                if (ch == '.') continue;                       
                sb.Append(char.ToLower(ch));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Creates a new insert-state flow row linking two columns under the given process row.
        /// Both sides are typed as Column, and the lineage source is copied from the process row.
        /// Neither column nor the process row may be null.
        /// </summary>
        public static DataLineageColumnsFlowRow CreateDataLineageColumnsFlowRow(
            ColumnObject inflowColumn,
            ColumnObject outflowColumn,
            DataProcessRow datasetTableDataProcessRow,
            DataFlowRow inDataFlow,
            DataFlowRow outDataFlow)
        {
            return new DataLineageColumnsFlowRow(null)
            {
                RowState = ManagingRowsEnum.ManagingRows.Insert,
                InflowColumnName = inflowColumn.Name,
                OutflowColumnName = outflowColumn.Name,
                ProcessRow = datasetTableDataProcessRow,
                InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                Source = UserTypeEnum.UserType.Manual,
                LineageSource = datasetTableDataProcessRow.LineageSource,
                InflowRow = inDataFlow,
                OutflowRow = outDataFlow,
                InflowColumnId = inflowColumn.ColumnId,
                OutflowColumnId = outflowColumn.ColumnId
            };
        }
        
        /// <summary>
        /// Checks if the datasource database is an SSAS Tabular database.
        /// </summary>
        public static bool IsSsasTabularSpecialPath(DocumentationObject datasourceDatabase)
        {
            // The comparison ignores case, and datasourceDatabase must not be null.
            return string.Equals(datasourceDatabase.Type, "SSAS_TABULAR", StringComparison.OrdinalIgnoreCase);
        }
        
        /// <summary>
        /// Checks if the datasource database is an SSAS Multidimensional database.
        /// </summary>
        internal static bool IsSsasMultidimensionalSpecialPath(DocumentationObject datasourceDatabase)
        {
            return string.Equals(datasourceDatabase.Type, "SSAS_MULTIDIMENSIONAL", StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Parses a SQL query from a PowerBI dataset table and returns a list of SQL statements.
        /// </summary>
        /// <param name="queryDefinition">The raw query definition string from PowerBI.</param>
        /// <param name="datasetTable">The dataset table object to parse.</param>
        /// <param name="unitOfWork">The unit of work context.</param>
        /// <param name="linkedSource">Optional linked source object (must provide SQL dialect).</param>
        /// <param name="linkedSourceId">Optional linked source ID (used to retrieve dialect if linkedSource is null).</param>
        /// <param name="datasetTableDataProcessRow">Optional data process row to update with the parsed script.</param>
        /// <returns>List of parsed SQL statements, or empty list if parsing fails.</returns>
        public static List<IStatement> ParseSqlQuery(string queryDefinition, ObjectRow datasetTable, IConcurrentUnitOfWork unitOfWork, LinkedSourceRow linkedSource = null, int? linkedSourceId = null, DataProcessRow datasetTableDataProcessRow = null)
        {
            // A table without a name returns an empty list before the log writer or the process
            // row is touched.
            if (datasetTable?.Name == null)
            {
                return new List<IStatement>();
            }

            var script = PowerBiRegexHelper.ExtractScript(queryDefinition);
            if (string.IsNullOrEmpty(script))
            {
                return new List<IStatement>();
            }

            // Replaces Power Query escape tokens for line feed, tab and carriage return with
            // spaces, so the parser sees plain SQL.
            script = script
                .Replace("#(lf)", " ")
                .Replace("#(tab)", " ")
                .Replace("#(cr)", " ");

            // The script is stored before parsing, so the process row keeps it even if parsing
            // later fails.
            if (datasetTableDataProcessRow != null)
            {
                datasetTableDataProcessRow.Script = script;
            }

            var logWriter = LineageLoggerManager.GetLogWriter();
            logWriter.Writer.WriteLine("Parsing Power Bi Dataset Table [" + datasetTable.Name + "]");
            try
            {
                SqlLanguage language = SqlLanguage.Undefined;

                // The dialect comes from linkedSource if one is given. Otherwise it is looked up
                // through linkedSourceId, and if neither is given it stays Undefined.
                if (linkedSource != null)
                {
                    language = linkedSource.SqlDialect.Value;
                }
                else if (linkedSourceId != null)
                {
                    var dialect = unitOfWork.LinkedSources.GetLinkedSource(linkedSourceId.Value)?.SqlDialect ?? string.Empty;
                    language = SqlLanguageEnum.StringToType(dialect.ToUpper());
                }
                // The TSqlSsis dialect is not passed to the parser. It is treated as Undefined.
                if (language == SqlLanguage.TSqlSsis)
                {
                    language = SqlLanguage.Undefined;
                }

                var parsedScript = SQLParserHelper.TimedParse(new SqlInterpreter(script, logWriter.Writer, language, ""), false);
                logWriter.Writer.WriteLine("Finished parsing Power Bi Dataset Table[" + datasetTable.Name + "]");
                // A null or empty parse result falls through to the empty list returned at the
                // end.
                if (!parsedScript.IsNullOrEmpty())
                {
                    return parsedScript;
                }
            }
            catch (Exception) { } 
            finally
            {
                // Releases the writer obtained from GetLogWriter on every path, including early
                // returns from the try.
                LineageLoggerManager.StopUsingLogWriter(logWriter);
            }

            return new List<IStatement>();
        }
    }
}
