/*
 * Defines the steps an import reports progress with, the display text for each step and the task
 * each step belongs to. A caller holding a step gets its text from the details table through
 * GetDetails and its owning task from the steps table through GetTask. The two tables are filled
 * separately, so a new step needs an enum member, a details entry and a place in exactly one task
 * list. Every current member appears in both tables and in only one task list, which keeps both
 * lookups exact.
 */
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Import.Interfaces
{
    /// <summary>
    /// Holds only static members and a nested enum, so an instance carries no state.
    /// </summary>
    public class ImportProgressStepEnum
    {
        /// <summary>
        /// Members have no explicit values, so each takes its position number starting at 0 with
        /// Importing, and inserting a member shifts every later number. The grouping headings here
        /// are only layout; which task a step belongs to comes solely from the steps table.
        /// </summary>
        public enum ImportProgressStep
        {
            // SchemaExtraction:
            Importing, //Importing
            RetrievingRelationships, //Retrieving relationships
            RetrievingColumns, //Retrieving columns
            RetrievingTriggers, //Retrieving triggers
            RetrievingUniqueKeys, //Retrieving unique keys
            RetrievingParameters, //Retrieving parameters
            RetrievingObjectsDetails, //Retrieving objects details. This may take a while...
            RetrievingDataSources, //Retrieving data sources
            /// <summary>
            /// Several groups end with a member whose text is Done, so the text alone cannot
            /// identify a step; SchemaExtractionDone and SQLParsingDone both show Done and differ
            /// only in the task GetTask returns for them.
            /// </summary>
            SchemaExtractionDone, //Done

            // SchemaLoading:
            UpdatingIgnoredObjects, // Updating ignored objects
            ImportTables, // Import tables
            ImportColumns, // Import columns
            ImportTriggers, // Import triggers
            ImportUniqueKeys, // Import unique constraints
            ImportUniqueKeysColumns, // Import unique constraints columns
            ImportRelationships, // Import relationships
            ImportRelationshipsColumns, // Import relationships columns
            ImportReports, // Import reports
            ImportReportsColumns, // Import reports columns
            ImportReportsParameters, // Import reports parameters
            ImportColumnsConstraints, // Import columns constraints
            ImportProcedures, // Import procedures
            ImportStructures, // Import structures
            InsertHistoryChanges, // Insert history changes
            RetrievingDependencies, // Retrieving dependencies
            RetrievingDefinitions, // Retrieving definitions
            /// <summary>
            /// InternalSchemaLoadingOperation belongs to SchemaLoading and is a separate member
            /// from ReportsUsageInternalOperation, which has its own text and task.
            /// </summary>
            InternalSchemaLoadingOperation, // Internal operation
            SchemaLoadingDone, // Done

            // SQL Parser
            SQLParsing, // Parsing
            /// <summary>
            /// SQLParsing and SQLParsingDone make up the task also named SQLParsing.
            /// </summary>
            SQLParsingDone, // Done

            // Data Lineage
            RetrievingDataLineage, // Retrieving data lineage (this may take a while)
            /// <summary>
            /// These two steps form the LineageExtraction task, while the block below belongs to
            /// BuildingLineage, even though the details table lists both blocks under one heading.
            /// </summary>
            RetrievingDataLineageDone, // Done

            // Data lineage run
            CreatingAutomaticLineage,  // Creating automatic data lineage
            BuildingProcesses, // Building data processes
            BuildingFlows, // Building data flows
            BuildingColumns, // Building columns lineage
            FinalizingLineage, // Finalizing lineage
            BuildingLineageDone, // Done

            // Finalizing
            RebuildingDictionaries, // Rebuilding dictionaries
            FinalizingDone, // Done

            // Row Counting
            RowCounting, // Counting object rows
            RowCleaning, // Deleting previous count statistics
            /// <summary>
            /// Canceling and Canceled both stay in ExtractingTablesStatistics with the other
            /// row-counting steps, so a cancelled count reports under the same task as a finished
            /// one.
            /// </summary>
            RowCountingCanceling, // Canceling counting object rows
            RowCountingCanceled, // Canceled
            RowCountingDone, // Done

            // Reports Usage
            RetrievingReportsUsage, // Retrieving reports usage data (this may take a while)
            ReportsUsageInternalOperation, // Processing reports usage data
            ReportsUsageLoadingDone, // Done

            // Desktop program's progress rows:
            SynchronizeObjectsBeginning, // Preparing objects synchronization
            SynchronizeObjectsStored, // Objects stored
            StartSynchronizationHistory, // Saving synchronization history
            SynchronizeObjectsStarted, // Synchronizing objects
            SynchronizeObjectsFinished, // Done
            SynchronizeParsingSqlStarted, // Parsing SQL
            SynchronizeParsingSqlFinished, // Done
            SynchronizeDataLineageStarted, // Retrieving data lineage (this may take a while)
            /// <summary>
            /// TaskSynchronizeLineage holds only this step and SynchronizeDataLineageStarted; it
            /// has no Done member of its own.
            /// </summary>
            SynchronizeDataLineageStep2Started, // Saving data lineage
            SynchronizeLineagePrepareDeletion, // Preparing lineage deletion
            SynchronizeLineageProcessesPrepare, // Building data processes
            SynchronizeLineageObjectFlows, // Building data flows
            SynchronizeLineageColumnFlows, // Building columns lineage
            SynchronizeReportsUsageStarted, // Retrieving reports usage data (this may take a while)
            /// <summary>
            /// Belongs to TaskImportReportsUsage, between the reports-usage start and finish steps.
            /// </summary>
            UpdateReportsParserStarted, // Updating reports
            SynchronizeReportsUsageFinished, // Done
            /// <summary>
            /// GetRowCount shows the same text as RowCounting, but GetTask returns TableStatistics
            /// for it and ExtractingTablesStatistics for RowCounting.
            /// </summary>
            GetRowCount, // Counting object rows
            GetRowCountCancelled, // Canceled
            GetRowCountCompleted, // Done
        }

        /// <summary>
        /// Scans the task lists in dictionary order and returns the key of the first list that
        /// contains the step; for example, BuildingFlows is found in the BuildingLineage list. A
        /// step in no list makes FirstOrDefault return a default pair whose Key is
        /// default(ImportProgressTask), the value 0. A step left out of the steps table is
        /// therefore reported under that value instead of failing.
        /// </summary>
        public static ImportProgressTaskEnum.ImportProgressTask GetTask(ImportProgressStep step)
        {
            // Each call walks the lists one by one, and because every step sits in only one list,
            // the dictionary's enumeration order does not change the answer.
            return steps.FirstOrDefault(x => x.Value.Contains(step)).Key;
        }

        /// <summary>
        /// Unlike GetTask, this fails for a step with no entry, because the dictionary indexer
        /// throws KeyNotFoundException when the key is missing.
        /// </summary>
        public static string GetDetails(ImportProgressStep step)
        {
            return details[step];
        }

        /// <summary>
        /// Display text keyed by every ImportProgressStep member. Texts repeat across steps, such
        /// as Done, Canceled and Counting object rows, so the map cannot be reversed from text to
        /// step. The collection initializer adds entries one at a time, so listing a step twice
        /// makes type initialization fail.
        /// </summary>
        public static readonly Dictionary<ImportProgressStep, string> details = new()
        {
            // SchemaExtraction:
            { ImportProgressStep.Importing, "Importing" },
            { ImportProgressStep.RetrievingRelationships, "Retrieving relationships" },
            { ImportProgressStep.RetrievingColumns, "Retrieving columns" },
            { ImportProgressStep.RetrievingTriggers, "Retrieving triggers" },
            { ImportProgressStep.RetrievingUniqueKeys, "Retrieving unique keys" },
            { ImportProgressStep.RetrievingParameters, "Retrieving parameters" },
            { ImportProgressStep.RetrievingObjectsDetails, "Retrieving objects details. This may take a while..." },
            { ImportProgressStep.RetrievingDataSources, "Retrieving data sources" },
            { ImportProgressStep.SchemaExtractionDone, "Done" },

            // SchemaLoading:
            { ImportProgressStep.UpdatingIgnoredObjects, "Updating ignored objects" },
            { ImportProgressStep.ImportTables, "Import tables" },
            { ImportProgressStep.ImportColumns, "Import columns" },
            { ImportProgressStep.ImportTriggers, "Import triggers" },
            { ImportProgressStep.ImportUniqueKeys, "Import unique constraints" },
            { ImportProgressStep.ImportUniqueKeysColumns, "Import unique constraints columns" },
            { ImportProgressStep.ImportRelationships, "Import relationships" },
            { ImportProgressStep.ImportRelationshipsColumns, "Import relationships columns" },
            { ImportProgressStep.ImportReports, "Import reports" },
            { ImportProgressStep.ImportReportsColumns, "Import reports columns" },
            { ImportProgressStep.ImportReportsParameters, "Import reports parameters" },
            { ImportProgressStep.ImportColumnsConstraints, "Import columns constraints" },
            { ImportProgressStep.ImportProcedures, "Import procedures" },
            { ImportProgressStep.ImportStructures, "Import structures" },
            { ImportProgressStep.InsertHistoryChanges, "Insert history changes" },
            { ImportProgressStep.RetrievingDependencies, "Retrieving dependencies" },
            { ImportProgressStep.RetrievingDefinitions, "Retrieving definitions" },
            { ImportProgressStep.InternalSchemaLoadingOperation, "Internal operation" },
            { ImportProgressStep.SchemaLoadingDone, "Done" },

            // SQL Parser
            { ImportProgressStep.SQLParsing, "Parsing" },
            { ImportProgressStep.SQLParsingDone, "Done" },

            // Data Lineage
            { ImportProgressStep.RetrievingDataLineage, "Retrieving data lineage (this may take a while)" },
            { ImportProgressStep.RetrievingDataLineageDone, "Done" },
            { ImportProgressStep.CreatingAutomaticLineage, "Creating automatic data lineage" },
            { ImportProgressStep.BuildingProcesses, "Building data processes" },
            { ImportProgressStep.BuildingFlows, "Building data flows" },
            { ImportProgressStep.BuildingColumns, "Building columns lineage" },
            { ImportProgressStep.FinalizingLineage, "Finalizing lineage" },
            { ImportProgressStep.BuildingLineageDone, "Done" },

            // Finalizing
            { ImportProgressStep.RebuildingDictionaries, "Rebuilding dictionaries" },
            { ImportProgressStep.FinalizingDone, "Done" },

            // Table statistics
            { ImportProgressStep.RowCounting, "Counting object rows" },
            { ImportProgressStep.RowCleaning, "Deleting previous count statistics" },
            { ImportProgressStep.RowCountingCanceling, "Canceling counting object rows" },
            { ImportProgressStep.RowCountingCanceled, "Canceled" },
            { ImportProgressStep.RowCountingDone, "Done" },

            // Reports Usage
            { ImportProgressStep.RetrievingReportsUsage, "Retrieving reports usage data (this may take a while)" },
            { ImportProgressStep.ReportsUsageInternalOperation, "Processing reports usage data" },
            { ImportProgressStep.ReportsUsageLoadingDone, "Done" },

            // Desktop program's progress rows
            { ImportProgressStep.SynchronizeObjectsBeginning, "Preparing objects synchronization" },
            { ImportProgressStep.SynchronizeObjectsStored, "Objects stored" },
            { ImportProgressStep.StartSynchronizationHistory, "Saving synchronization history" },
            { ImportProgressStep.SynchronizeObjectsStarted, "Synchronizing objects" },
            { ImportProgressStep.SynchronizeObjectsFinished, "Done" },
            { ImportProgressStep.SynchronizeParsingSqlStarted, "Parsing SQL" },
            { ImportProgressStep.SynchronizeParsingSqlFinished, "Done" },
            { ImportProgressStep.SynchronizeDataLineageStarted, "Retrieving data lineage (this may take a while)" },
            { ImportProgressStep.SynchronizeDataLineageStep2Started, "Saving data lineage" },
            { ImportProgressStep.SynchronizeLineagePrepareDeletion, "Preparing lineage deletion" },
            { ImportProgressStep.SynchronizeLineageProcessesPrepare, "Building data processes" },
            { ImportProgressStep.SynchronizeLineageObjectFlows, "Building data flows" },
            { ImportProgressStep.SynchronizeLineageColumnFlows, "Building columns lineage" },
            { ImportProgressStep.SynchronizeReportsUsageStarted, "Retrieving reports usage data (this may take a while)" },
            { ImportProgressStep.UpdateReportsParserStarted, "Updating reports" },
            { ImportProgressStep.SynchronizeReportsUsageFinished, "Done" },
            { ImportProgressStep.GetRowCount, "Counting object rows" },
            { ImportProgressStep.GetRowCountCancelled, "Canceled" },
            { ImportProgressStep.GetRowCountCompleted, "Done" }
        };

        /// <summary>
        /// Maps each task to the ordered steps that belong to it, and GetTask searches it. Within a
        /// task the steps follow enum order, but the task keys do not follow the enum groups; for
        /// example, ImportingReportsUsage is listed before Finalizing. Unlike details, nothing here
        /// rejects a step placed in two lists; such a step would resolve to whichever list the scan
        /// reaches first.
        /// </summary>
        public static readonly Dictionary<ImportProgressTaskEnum.ImportProgressTask, IEnumerable<ImportProgressStep>>
            steps = new()
            {
                {
                    ImportProgressTaskEnum.ImportProgressTask.SchemaExtraction, [
                        ImportProgressStep.Importing,
                        ImportProgressStep.RetrievingRelationships,
                        ImportProgressStep.RetrievingColumns,
                        ImportProgressStep.RetrievingTriggers,
                        ImportProgressStep.RetrievingUniqueKeys,
                        ImportProgressStep.RetrievingParameters,
                        ImportProgressStep.RetrievingObjectsDetails,
                        ImportProgressStep.RetrievingDataSources,
                        ImportProgressStep.SchemaExtractionDone
                    ]
                },
                {
                    ImportProgressTaskEnum.ImportProgressTask.SchemaLoading, [
                        ImportProgressStep.UpdatingIgnoredObjects,
                        ImportProgressStep.ImportTables,
                        ImportProgressStep.ImportColumns,
                        ImportProgressStep.ImportTriggers,
                        ImportProgressStep.ImportUniqueKeys,
                        ImportProgressStep.ImportUniqueKeysColumns,
                        ImportProgressStep.ImportRelationships,
                        ImportProgressStep.ImportRelationshipsColumns,
                        ImportProgressStep.ImportReports,
                        ImportProgressStep.ImportReportsColumns,
                        ImportProgressStep.ImportReportsParameters,
                        ImportProgressStep.ImportColumnsConstraints,
                        ImportProgressStep.ImportProcedures,
                        ImportProgressStep.ImportStructures,
                        ImportProgressStep.InsertHistoryChanges,
                        ImportProgressStep.RetrievingDependencies,
                        ImportProgressStep.RetrievingDefinitions,
                        ImportProgressStep.InternalSchemaLoadingOperation,
                        ImportProgressStep.SchemaLoadingDone
                    ]
                },
                {
                    ImportProgressTaskEnum.ImportProgressTask.SQLParsing, [
                        ImportProgressStep.SQLParsing,
                        ImportProgressStep.SQLParsingDone]
                },
                {
                    ImportProgressTaskEnum.ImportProgressTask.LineageExtraction, [
                        ImportProgressStep.RetrievingDataLineage,
                        ImportProgressStep.RetrievingDataLineageDone]
                },
                {
                    ImportProgressTaskEnum.ImportProgressTask.BuildingLineage, [
                        ImportProgressStep.CreatingAutomaticLineage,
                        ImportProgressStep.BuildingProcesses,
                        ImportProgressStep.BuildingFlows,
                        ImportProgressStep.BuildingColumns,
                        ImportProgressStep.FinalizingLineage,
                        ImportProgressStep.BuildingLineageDone]
                },
                {
                    ImportProgressTaskEnum.ImportProgressTask.ExtractingTablesStatistics, [
                        ImportProgressStep.RowCounting,
                        ImportProgressStep.RowCleaning,
                        ImportProgressStep.RowCountingCanceling,
                        ImportProgressStep.RowCountingCanceled,
                        ImportProgressStep.RowCountingDone]
                },
                {
                    ImportProgressTaskEnum.ImportProgressTask.ImportingReportsUsage, [
                        ImportProgressStep.RetrievingReportsUsage,
                        ImportProgressStep.ReportsUsageInternalOperation,
                        ImportProgressStep.ReportsUsageLoadingDone]
                },
                {
                    ImportProgressTaskEnum.ImportProgressTask.Finalizing, [
                        ImportProgressStep.RebuildingDictionaries,
                        ImportProgressStep.FinalizingDone]
                },
                {
                    ImportProgressTaskEnum.ImportProgressTask.TaskSynchronizeHistory, [
                        ImportProgressStep.SynchronizeObjectsBeginning,
                        ImportProgressStep.SynchronizeObjectsStored,
                        ImportProgressStep.StartSynchronizationHistory,
                        ImportProgressStep.SynchronizeObjectsStarted,
                        ImportProgressStep.SynchronizeObjectsFinished]
                },
                {
                    ImportProgressTaskEnum.ImportProgressTask.TaskSynchronizeParsingSql, [
                        ImportProgressStep.SynchronizeParsingSqlStarted,
                        ImportProgressStep.SynchronizeParsingSqlFinished]
                },
                {
                    ImportProgressTaskEnum.ImportProgressTask.TaskSynchronizeLineage, [
                        ImportProgressStep.SynchronizeDataLineageStarted,
                        ImportProgressStep.SynchronizeDataLineageStep2Started]
                },
                {
                    ImportProgressTaskEnum.ImportProgressTask.TaskSynchronizeBuildingLineage, [
                        ImportProgressStep.SynchronizeLineagePrepareDeletion,
                        ImportProgressStep.SynchronizeLineageProcessesPrepare,
                        ImportProgressStep.SynchronizeLineageObjectFlows,
                        ImportProgressStep.SynchronizeLineageColumnFlows]
                },
                {
                    ImportProgressTaskEnum.ImportProgressTask.TaskImportReportsUsage, [
                        ImportProgressStep.SynchronizeReportsUsageStarted,
                        ImportProgressStep.UpdateReportsParserStarted,
                        ImportProgressStep.SynchronizeReportsUsageFinished]
                },
                {
                    ImportProgressTaskEnum.ImportProgressTask.TableStatistics, [
                        ImportProgressStep.GetRowCount,
                        ImportProgressStep.GetRowCountCancelled,
                        ImportProgressStep.GetRowCountCompleted]
                }
            };
    };
}
