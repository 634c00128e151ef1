/*
 * Converts import progress tasks to user-facing text and to a fixed key string, parses that key
 * back into a task, and exposes the tasks that can be canceled. TaskToString and StringToTask
 * round-trip exactly the first nine enum members. Every other member, and null, becomes an empty
 * string, which StringToTask parses to null. Display text is one-way: StringToTask("Schema
 * Extraction") returns null.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Import.Interfaces
{
    public class ImportProgressTaskEnum
    {
        /// <summary>
        /// Holds four tasks: SQLParsing, LineageExtraction, BuildingLineage and
        /// ExtractingTablesStatistics. SchemaExtraction, SchemaLoading, SQLParsingStoredProcedures,
        /// ImportingReportsUsage, Finalizing and the remaining members are not in it.
        /// </summary>
        private static readonly List<ImportProgressTask> tasksThatCanBeCanceled =
            new List<ImportProgressTask>()
            {
                ImportProgressTask.SQLParsing,
                ImportProgressTask.LineageExtraction,
                ImportProgressTask.BuildingLineage,
                ImportProgressTask.ExtractingTablesStatistics
            };

        /// <summary>
        /// Gives spaced text for the first nine tasks; SQLParsingStoredProcedures shows as "SQL
        /// Parsing Procedures", without "Stored". Null and any other member reach the default and
        /// produce an empty string.
        /// </summary>
        public static String TaskToStringForDisplay(ImportProgressTask? task)
        {
            switch (task)
            {
                case ImportProgressTask.SchemaExtraction:
                    return "Schema Extraction";
                case ImportProgressTask.SchemaLoading:
                    return "Schema Loading";
                case ImportProgressTask.SQLParsing:
                    return "SQL Parsing";
                case ImportProgressTask.LineageExtraction:
                    return "Lineage Extraction";
                case ImportProgressTask.BuildingLineage:
                    return "Building Lineage";
                case ImportProgressTask.SQLParsingStoredProcedures:
                    return "SQL Parsing Procedures";
                case ImportProgressTask.ExtractingTablesStatistics:
                    return "Extracting Tables Statistics";
                case ImportProgressTask.ImportingReportsUsage:
                    return "Importing Reports Usage";
                case ImportProgressTask.Finalizing:
                    return "Finalizing";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Returns the member name itself for the nine listed tasks, which is the exact form
        /// StringToTask accepts.
        /// </summary>
        public static string TaskToString(ImportProgressTask? task)
        {
            switch (task)
            {
                case ImportProgressTask.SchemaExtraction:
                    return "SchemaExtraction";
                case ImportProgressTask.SchemaLoading:
                    return "SchemaLoading";
                case ImportProgressTask.SQLParsing:
                    return "SQLParsing";
                case ImportProgressTask.LineageExtraction:
                    return "LineageExtraction";
                case ImportProgressTask.BuildingLineage:
                    return "BuildingLineage";
                case ImportProgressTask.SQLParsingStoredProcedures:
                    return "SQLParsingStoredProcedures";
                case ImportProgressTask.ExtractingTablesStatistics:
                    return "ExtractingTablesStatistics";
                case ImportProgressTask.ImportingReportsUsage:
                    return "ImportingReportsUsage";
                case ImportProgressTask.Finalizing:
                    return "Finalizing";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Matches exactly and case-sensitively, so "SqlParsing" or " SQLParsing" give null rather
        /// than SQLParsing. A null argument also falls to the default and returns null, so a null
        /// result means only that the key was not recognised.
        /// </summary>
        public static ImportProgressTask? StringToTask(string task)
        {
            switch (task)
            {
                case "SchemaExtraction":
                    return ImportProgressTask.SchemaExtraction;                    
                case "SchemaLoading":
                    return ImportProgressTask.SchemaLoading;

                case "SQLParsing":
                    return ImportProgressTask.SQLParsing;

                case "LineageExtraction":
                    return ImportProgressTask.LineageExtraction;

                case "BuildingLineage":
                    return ImportProgressTask.BuildingLineage;

                case "SQLParsingStoredProcedures":
                    return ImportProgressTask.SQLParsingStoredProcedures;

                case "ExtractingTablesStatistics":
                    return ImportProgressTask.ExtractingTablesStatistics;

                case "ImportingReportsUsage":
                    return ImportProgressTask.ImportingReportsUsage;

                case "Finalizing":
                    return ImportProgressTask.Finalizing;

                default:
                    return null;
            }            
        }

        /// <summary>
        /// Returns the field itself, not a copy, so a change made through the returned list is seen
        /// by every later caller.
        /// </summary>
        public static List<ImportProgressTask> GetTasksThatCanBeCanceled() =>
            tasksThatCanBeCanceled;

        /// <summary>
        /// Members have implicit values counting from 0 in declaration order, so SchemaExtraction
        /// is 0, Finalizing is 8 and TaskSynchronizeParsingSql is 9. Inserting a member above
        /// another renumbers every later one, which matters wherever the numeric value is stored or
        /// compared. Names differing only in case, such as SQLParsing and SqlParsing, are separate
        /// members.
        /// </summary>
        public enum ImportProgressTask
        {
            SchemaExtraction,
            SchemaLoading,
            SQLParsing,
            LineageExtraction,
            BuildingLineage,
            SQLParsingStoredProcedures,
            ExtractingTablesStatistics,
            ImportingReportsUsage,
            Finalizing,

            // The desktop program's progress-row tasks; the three switches above do not list them
            // (they display and serialise as an empty string).
            TaskSynchronizeParsingSql,
            ObjectScripts,
            DataLineage,
            SynchronizeDataLineage,
            Lineage,
            TaskSynchronizeLineage,
            TaskImportReportsUsage,
            TablesLinks,
            Synchronization,
            TaskSynchronizeBuildingLineage,
            TableStatistics,
            ReportUsageImport,
            LinkingMetadata,
            GetDataLineage,
            ExternalDataStatisticsImport,
            TaskSynchronizeHistory,
            TableCreation,
            SynchronizeLineage,
            Structure,
            SqlParsing,
            Scope,
            RoutinesTask,
            RelationsTask,
            Processes,
            ParseSql,
            LoadDataLineage,
            LineageObjects,
            LineageDownload,
            IndexesTask,
            DownloadObjects,
            DataFlowTask,
            ConnectingTask,
            ColumnsTask,
            BasicDataTask,
            AutomaticLineageSQLParsing,
            AutomaticLineageAnalysis,
            AnalyzingViews,
            TaskImportStatistics,
            ReadObjects,
            ParseObductColumn,
            OtherPhase,
            ListOfObjects,
            Lineages,
            LineageRelationImport,
            DownloadDataLineage,
            Dataset,
            DataLineageSynchronization
        };
    }
}
