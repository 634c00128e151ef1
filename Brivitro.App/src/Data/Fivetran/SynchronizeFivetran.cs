/*
 * Turns the tables that Fivetran connectors replicate into ETL program objects, and builds table
 * and column lineage between each replicated table's source and destination. The connector, schema
 * and table tree is read once through a lazily created API caller. It is flattened into records
 * that stay cached on the instance, so counts, object lists, linked sources and lineage all use
 * the same snapshot. For lineage, each record is matched to an imported table row, to a
 * destination table in the linked source whose external id is the database name, and to a source
 * table through SourceTableHelper. Column mappings are then fetched in parallel and paired by
 * case-insensitive name. Only ETL programs are supported: parameters report empty success, and
 * columns, dependencies, relations, triggers and unique constraints throw NotSupportedException.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.Fivetran.Helpers;
using Brivitro.App.Helpers.LinkedSources;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Fivetran;
using Brivitro.Fivetran.ApiManager;
using Brivitro.Fivetran.Models;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.QueryCommands;
using Brivitro.Import.Tools;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using Parsers.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.Data.Fivetran
{
    public class SynchronizeFivetran : SynchronizeDatabaseQuery
    {
        /// <summary>
        /// Built once in the constructor from the same parameters; the Commands override narrows
        /// the return type to this class's command type.
        /// </summary>
        private readonly SynchronizeFivetranQueryCommands commands;
        public override SynchronizeFivetranQueryCommands Commands
        {
            get
            {
                return commands;
            }
        }

        /// <summary>
        /// Name given to every DataProcessRow that GetDataLineage creates.
        /// </summary>
        private const string PROCESS_NAME = "Fivetran";
        /// <summary>
        /// Service value of the connector that is dropped from the connector list before any
        /// records are built.
        /// </summary>
        private const string METADATA_SERVICE_NAME = "fivetran_log";
        /// <summary>
        /// Only connectors whose setup state equals this string produce records; all others are
        /// skipped.
        /// </summary>
        private const string CONNECTED_STATE = "connected";
        /// <summary>
        /// Source service value that sends the source table lookup down the name-only matching path
        /// instead of the connector, schema and table key path.
        /// </summary>
        private const string MICROSOFT_LISTS = "microsoft_lists";




        /// <summary>
        /// Null means not loaded yet, which is different from an empty list. Once set it is never
        /// cleared, so every later call on this instance sees the same records, including ones that
        /// filters later exclude.
        /// </summary>
        private List<FivetranETLProgramRecord> fivetranETLProgramRecordsCache;
        /// <summary>
        /// Backing field for ApiCaller; holds the first caller resolved so one instance serves
        /// every request.
        /// </summary>
        private FivetranApiCaller apiCallerCache;

        public SynchronizeFivetran(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
            commands = new SynchronizeFivetranQueryCommands(synchronizeParameters);
        }

        /// <summary>
        /// Reuses the connection from the parameters when it is already a FivetranApiCaller.
        /// Otherwise it builds one from the import row's user and password with 120 as the third
        /// argument. The ??= stores the result, so construction happens at most once per instance.
        /// </summary>
        private FivetranApiCaller ApiCaller => apiCallerCache ??= (SynchronizeParameters.Connection as FivetranApiCaller ?? new FivetranApiCaller(
                SynchronizeParameters.ImportDatabaseRow.User,
                SynchronizeParameters.ImportDatabaseRow.Password,
                120));

        /// <summary>
        /// Blocks on each async API call and walks connectors, then schemas, then tables. It keeps
        /// only connected connectors, enabled schemas that have a table map, and enabled tables,
        /// and emits one record per table that survives. Example: one connected connector with two
        /// enabled schemas of three tables each, one table disabled, gives five records. An
        /// exception from any call propagates before the cache is assigned, so a later call tries
        /// the whole walk again.
        /// </summary>
        private List<FivetranETLProgramRecord> GetFivetranRecords()
        {
            if (fivetranETLProgramRecordsCache != null)
            {
                return fivetranETLProgramRecordsCache;
            }

            // A null connector response becomes an empty list, which yields an empty, but cached,
            // record list.
            var connectors = ApiCaller.GetConnectors(SynchronizeParameters.DatabaseName)
                .GetAwaiter()
                .GetResult()
                ?.Where(sourceConnection => sourceConnection.Service != METADATA_SERVICE_NAME)
                .ToList() ?? new List<Connectors>();

            List<FivetranETLProgramRecord> result = new List<FivetranETLProgramRecord>();

            foreach (var connector in connectors)
            {
                // A null Status also fails this check, so connectors with no status are skipped.
                if (connector.Status?.SetupState != CONNECTED_STATE)
                {
                    continue;
                }

                // One schema request per connected connector; a null Schemas map means the
                // connector contributes nothing.
                var schemas = ApiCaller.GetConnectorSchemas(connector.Id).GetAwaiter().GetResult();

                if (schemas.Schemas == null)
                {
                    continue;
                }

                // Schemas and Tables are deconstructed as key/value pairs, and the key is the name
                // at the source that the record keeps beside the destination name.
                foreach (var (schemaSourceName, schema) in schemas.Schemas)
                {
                    if (schema.Tables == null || !schema.Enabled)
                    {
                        continue;
                    }

                    foreach (var (tableSourceName, table) in schema.Tables)
                    {
                        if (!table.Enabled)
                        {
                            continue;
                        }

                        // Connector id, service and schema prefix come from the connector, so
                        // every record of one connector carries identical values for them;
                        // GetLinkedSources depends on this.
                        var fivetranRecord = new FivetranETLProgramRecord(connector.Id, connector.Service, connector.Schema,
                            schemaSourceName, schema.NameInDestination, tableSourceName, table.NameInDestination);
                        result.Add(fivetranRecord);
                    }
                }
            }
            // The cache holds the unfiltered list; object filters are applied separately by
            // GetFivetranRecordsFiltered.
            fivetranETLProgramRecordsCache = result;
            return result;
        }

        /// <summary>
        /// Deferred query: the object filter is evaluated again each time the result is enumerated,
        /// against the cached records.
        /// </summary>
        private IEnumerable<FivetranETLProgramRecord> GetFivetranRecordsFiltered()
        {
            return GetFivetranRecords()
                .Where(fivetranObject =>
                    !SynchronizeParameters.IsObjectFilteredOut(fivetranObject.BrivitroSchemaName,
                        fivetranObject.BrivitroObjectName, FilterObjectTypeEnum.FilterObjectType.ETLProgram));
        }

        /// <summary>
        /// Any object type other than ETL program returns false without counting anything.
        /// </summary>
        public override bool CountObjects(ImportQuery query)
        {
            return query.ObjectType == FilterObjectTypeEnum.FilterObjectType.ETLProgram ? CountETLPrograms() : false;
        }

        /// <summary>
        /// Counts come from the unfiltered records grouped by Brivitro schema name. Example:
        /// records in schemas A, A and B give {A: 2, B: 1}, which is passed to ReadCount as ETL
        /// program counts.
        /// </summary>
        private bool CountETLPrograms()
        {
            var sequencesBySchema = GetFivetranRecords()
                .GroupBy(fivetranObject => fivetranObject.BrivitroSchemaName)
                .ToDictionary(group => group.Key, group => group.Count());
            ReadCount(SharedObjectTypeEnum.ObjectType.ETLProgram, sequencesBySchema);

            return true;
        }

        /// <summary>
        /// Non-ETL queries get an unsuccessful result with an empty object array.
        /// </summary>
        public override ObjectsSynchronizationResult GetObjects(ImportQuery query,
            in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
        {
            var result = query.ObjectType == FilterObjectTypeEnum.FilterObjectType.ETLProgram
                ? GetETLPrograms()
                : new ObjectsSynchronizationResult(false, Array.Empty<ObjectSynchronizationObject>());

            return result;
        }

        /// <summary>
        /// Each filtered record becomes one object that is named after the record's Brivitro schema
        /// and object names, is tagged with the current database name and has the type string
        /// ETL_PROGRAM.
        /// </summary>
        private ObjectsSynchronizationResult GetETLPrograms()
        {
            var result = GetFivetranRecordsFiltered()
                .Select(fivetranObject => new ObjectSynchronizationObject
                {
                    Name = fivetranObject.BrivitroObjectName,
                    Schema = fivetranObject.BrivitroSchemaName,
                    DatabaseName = SynchronizeParameters.DatabaseName,
                    Type = "ETL_PROGRAM"
                })
                .ToList();
            return new ObjectsSynchronizationResult(true, result);
        }

        /// <summary>
        /// The destination linked source is always first, followed by one source linked source for
        /// each connector that still has at least one filtered record. Example: five tables across
        /// two connectors give three linked sources.
        /// </summary>
        public override List<LinkedSourceRow> GetLinkedSources()
        {
            var result = new List<LinkedSourceRow>
            {
                GetDestinationLinkedSource()
            };

            // Taking the first record of each group is enough because service, connector id and
            // schema prefix are shared by all records of a connector.
            var records = GetFivetranRecordsFiltered()
                .GroupBy(record => record.SourceConnectorId)
                .Select(group => group.First())
                .ToList();

            foreach (var record in records)
            {
                List<IConnectionDetailRow> connection =
                [
                    new ConnectionDetailRow { Property = "Service", Value = record.SourceService },
                    new ConnectionDetailRow { Property = "Id", Value = record.SourceConnectorId },
                    new ConnectionDetailRow { Property = "Schema", Value = record.SourceSchemaPrefix }
                ];

                // The connector id becomes the external id, which GetLinkedSourcesForObjects later
                // passes to the resolver to find the stored linked source id.
                var linkedSource = new LinkedSourceRow(record.SourceSchemaPrefix,
                    SynchronizeParameters.DatabaseId,
                    UserTypeEnum.UserType.Source, null, connection, record.SourceConnectorId);
                result.Add(linkedSource);
            }

            return result;
        }

        /// <summary>
        /// Blocks on the destination details request for the database name. It reflects over
        /// Config's public properties and keeps each one whose value renders as a non-empty string
        /// as a property/value row, then appends the service.
        /// </summary>
        private LinkedSourceRow GetDestinationLinkedSource()
        {
            DestinationDetails destinationDetails =  ApiCaller.GetDestinationDetails(SynchronizeParameters.DatabaseName).GetAwaiter().GetResult();

            // Values are turned into text with ToString; properties that are null or render as
            // empty are left out, and the row order follows what GetProperties returns.
            var connection = typeof(Config).GetProperties().Where(p => !String.IsNullOrEmpty(p.GetValue(destinationDetails?.Config)?.ToString()))            
                .Select(p => new ConnectionDetailRow
                {
                    Property = p.Name,
                    Value = p.GetValue(destinationDetails.Config)?.ToString()
                }).ToList<IConnectionDetailRow>();
            connection.Add(new ConnectionDetailRow { Property = "Service", Value = destinationDetails.Service });
            // The destination linked source uses the destination's service as its name and the
            // destination's id as its external id.
            return new LinkedSourceRow(destinationDetails.Service, SynchronizeParameters.DatabaseId, UserTypeEnum.UserType.Source, null, connection, destinationDetails.Id);
        }
        
        /// <summary>
        /// For each object, takes the first filtered record whose Brivitro schema and object name
        /// equal the row's schema and name by exact, case-sensitive comparison. It sets the row's
        /// linked source from that record's connector id; when no record matches, the resolver is
        /// given null.
        /// </summary>
        public override void GetLinkedSourcesForObjects(IEnumerable<ObjectRow> objects,
            LinkedSourceIdResolver linkedSourceIdResolver)
        {
            foreach (var objectRow in objects)
            {
                var fivetranRecord = GetFivetranRecordsFiltered()
                    .FirstOrDefault(fivetranObject => fivetranObject.BrivitroSchemaName == objectRow.Schema && fivetranObject.BrivitroObjectName == objectRow.Name);

                objectRow.LinkedSourceId = linkedSourceIdResolver.FindIdByExternalId(fivetranRecord?.SourceConnectorId);
            }
        }

        /// <summary>
        /// Builds one data process per imported table row that has a destination table, a source
        /// table or both. Rows with both also get column-to-column flows from Fivetran's column
        /// mapping. A token already cancelled on entry returns an empty list before any API or
        /// database work.
        /// </summary>
        public override List<DataProcessRow> GetDataLineage(DataLineageCache dataLineageCache,
            CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return new List<DataProcessRow>();
            }

            // Map from imported table row id to its Fivetran record; every lookup table below is
            // keyed by these same ids.
            var fivetranObjectRowIdToFivetranRecord = GetFivetranObjectRowIdToFivetranRecord();

            var fivetranObjectRowIdToTargetTable =
                GetFivetranObjectRowIdToTargetTable(fivetranObjectRowIdToFivetranRecord);
            var fivetranObjectRowIdToSourceTable =
                GetFivetranObjectRowIdToSourceTable(fivetranObjectRowIdToFivetranRecord);

            // Only rows that resolved to both a destination and a source table can get column
            // flows, so only these ids get column requests and column lookups.
            var intersectionOfObjectRowIds =
                fivetranObjectRowIdToTargetTable.Keys.Intersect(fivetranObjectRowIdToSourceTable.Keys).Distinct()
                    .ToArray();

            // Each column request starts right away on the thread pool, so the requests overlap
            // with the database column queries below; the loop waits for each one only when its
            // row is reached. If the token is already cancelled when Task.Run is called, that task
            // ends up cancelled and awaiting it throws, which the general catch below handles.
            var apiColumnsTasks = intersectionOfObjectRowIds.ToDictionary(
                objectRowId => objectRowId,
                objectRowId => Task.Run(() => ApiCaller.GetTableColumns(
                    fivetranObjectRowIdToFivetranRecord[objectRowId].SourceConnectorId,
                    fivetranObjectRowIdToFivetranRecord[objectRowId].SchemaSourceName,
                    fivetranObjectRowIdToFivetranRecord[objectRowId].TableSourceName), cancellationToken));

            // Both column lookups are keyed by the intersected ids only.
            var fivetranObjectRowIdToTargetColumns = GetFivetranObjectRowIdToTargetColumns(
                intersectionOfObjectRowIds,
                fivetranObjectRowIdToTargetTable
            );
            var fivetranObjectRowIdToSourceColumns = GetFivetranObjectRowIdToSourceColumns(
                intersectionOfObjectRowIds,
                fivetranObjectRowIdToSourceTable
            );

            var result = new List<DataProcessRow>();

            // Walks every imported table row, not just the Fivetran ones; rows with neither table
            // resolved are skipped.
            foreach (var importRow in SynchronizeParameters.ImportDatabaseRow.TableRows)
            {

                // Cancellation between rows returns the processes built so far.
                if (cancellationToken.IsCancellationRequested)
                {
                    return result;
                }

                var targetTable = fivetranObjectRowIdToTargetTable.GetValueOrDefault(importRow.ObjectId);
                var sourceTable = fivetranObjectRowIdToSourceTable.GetValueOrDefault(importRow.ObjectId);
                if (targetTable == null && sourceTable == null)
                {
                    continue;
                }

                // The process hangs off the imported table row itself, and its parent fields are
                // copied from that row.
                var dataProcessRow = new DataProcessRow
                {
                    Name = PROCESS_NAME,
                    ParentObjectType = importRow.Type,
                    ParentId = importRow.ObjectId,
                    ParentExternalId = importRow.ExternalId,
                    ParentSchema = importRow.Schema,
                    ParentName = importRow.Name,
                    Source = UserTypeEnum.UserType.Fivetran,
                    LineageSource = LineageSourceEnum.LineageSource.FivetranDataProcess,
                    LinkedSourceId = importRow.LinkedSourceId
                };
                DataFlowRow targetDataFlowRow = null;
                // The destination table is the outflow side of the process; a row with only one
                // side gets a single flow and no column pairs.
                if (targetTable != null)
                {
                    var dataFlowTarget = new SynchronizationDataFlowObject(targetTable,
                        FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow));
                    targetDataFlowRow =
                        new DataFlowRow(dataProcessRow, dataFlowTarget, ManagingRowsEnum.ManagingRows.Self)
                        {
                            LineageSource = dataProcessRow.LineageSource
                        };
                    dataProcessRow.OutflowRows.Add(targetDataFlowRow);
                }

                DataFlowRow sourceDataFlowRow = null;
                if (sourceTable != null)
                {
                    var dataFlowSource = new SynchronizationDataFlowObject(sourceTable,
                        FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow));
                    sourceDataFlowRow =
                        new DataFlowRow(dataProcessRow, dataFlowSource, ManagingRowsEnum.ManagingRows.Self)
                        {
                            LineageSource = dataProcessRow.LineageSource
                        };
                    dataProcessRow.InflowRows.Add(sourceDataFlowRow);
                }

                // Reaching this branch means both tables resolved, which puts the row id in the
                // intersection; that is why the task and column dictionaries below can be indexed
                // directly.
                if (targetDataFlowRow != null && sourceDataFlowRow != null)
                {
                    Dictionary<string, string> columns;
                    try
                    {
                        // Waits on the request started earlier and keeps only enabled columns,
                        // mapping each column name at the source to its name in the destination. A
                        // null response or a null column map leaves columns null.
                        columns = apiColumnsTasks[importRow.ObjectId]
                            .GetAwaiter()
                            .GetResult()?.Columns?.Where(column => column.Value.Enabled)
                            .ToDictionary(column => column.Key, column => column.Value.NameInDestination);
                    }
                    catch (BadRequestException)
                    {// https://support.fivetran.com/hc/en-us/articles/4419379533333-Modifying-with-the-API
                        // On a bad request the call is repeated synchronously through
                        // GetColumnsAfterBadRequest. Exceptions thrown inside this handler are not
                        // caught by the sibling catch below.
                        columns = GetColumnsAfterBadRequest(
                            fivetranObjectRowIdToFivetranRecord[importRow.ObjectId].SourceConnectorId,
                            fivetranObjectRowIdToFivetranRecord[importRow.ObjectId].SchemaSourceName,
                            fivetranObjectRowIdToFivetranRecord[importRow.ObjectId].TableSourceName
                        );
                    }
                    catch
                    {
                        // Any other failure, including a cancelled task, still records the
                        // table-level process, just without column pairs.
                        result.Add(dataProcessRow);
                        continue;
                    }

                    // No usable mapping (null response, null column map or retries used up) keeps
                    // the process without column pairs.
                    if (columns == null)
                    {
                        result.Add(dataProcessRow);
                        continue;
                    }

                    var sourceColumns = fivetranObjectRowIdToSourceColumns[importRow.ObjectId];
                    var targetColumns = fivetranObjectRowIdToTargetColumns[importRow.ObjectId];
                    // Each mapped pair is linked only when both names match a column of the
                    // resolved tables, ignoring case. Example: the mapping CustomerId to
                    // customer_id links source column CUSTOMERID to destination column
                    // Customer_Id; if either side has no match, the pair is skipped.
                    foreach (var (sourceColumnName, targetColumnName) in columns)
                    {
                        var sourceColumn =
                            sourceColumns.FirstOrDefault(column =>
                                sourceColumnName.Equals(column.Name, StringComparison.InvariantCultureIgnoreCase));
                        var targetColumn =
                            targetColumns.FirstOrDefault(column =>
                                targetColumnName.Equals(column.Name, StringComparison.InvariantCultureIgnoreCase));

                        if (sourceColumn != null && targetColumn != null)
                        {
                            var dataProcessColumnRow = new DataLineageColumnsFlowRow
                            {
                                RowState = ManagingRowsEnum.ManagingRows.Self,
                                InflowColumnId = sourceColumn.Id,
                                InflowColumnName = sourceColumn.Name,
                                InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                                InflowRow = sourceDataFlowRow,
                                OutflowColumnId = targetColumn.Id,
                                OutflowColumnName = targetColumn.Name,
                                OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                                OutflowRow = targetDataFlowRow,
                                ProcessRow = dataProcessRow,
                                Source = UserTypeEnum.UserType.Source,
                                LineageSource = dataProcessRow.LineageSource
                            };
                            dataProcessRow.Columns.Add(dataProcessColumnRow);
                        }
                    }
                }
                result.Add(dataProcessRow);
                // Progress moves forward by one for each process added at the end of an iteration.
                ProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.DataLineageSynchronization, 1);
            }

            return result;
        }


        /// <summary>
        /// Retries the column request recursively, taking one off retriesLeft for each bad request.
        /// With the default of 3 that allows up to three attempts, with no delay between them,
        /// before returning null. Exceptions of other types are not caught here and leave this
        /// method.
        /// </summary>
        private Dictionary<string, string> GetColumnsAfterBadRequest(string sourceConnectorId, string schemaSourceName, string tableSourceName, uint retriesLeft = 3)
        {
            if (retriesLeft == 0)
            {
                return null;
            }
            try
            {
                var columns = ApiCaller.GetTableColumns(
                    sourceConnectorId,
                    schemaSourceName,
                    tableSourceName).GetAwaiter().GetResult();

                // Same enabled-only projection as the first attempt in GetDataLineage, so both
                // paths return the same mapping shape.
                return columns?.Columns?.Where(column => column.Value.Enabled)
                    .ToDictionary(column => column.Key, column => column.Value.NameInDestination);
            }
            catch (BadRequestException)
            {
                return GetColumnsAfterBadRequest(sourceConnectorId, schemaSourceName, tableSourceName, retriesLeft - 1);
            }
        }

        /// <summary>
        /// Indexes imported table rows by exact, case-sensitive (schema, name), keeping the first
        /// row's id when several rows share a key. Filtered records with no matching row are
        /// dropped, so the lineage steps only see records that have an imported row.
        /// </summary>
        private Dictionary<int, FivetranETLProgramRecord> GetFivetranObjectRowIdToFivetranRecord()
        {
            var fivetranObjectRowIdToFivetranRecord = new Dictionary<int, FivetranETLProgramRecord>();
            var schemaAndTableNameToObjectRowId = SynchronizeParameters.ImportDatabaseRow.TableRows.GroupBy(table => (table.Schema, table.Name))
                         .ToDictionary(group => group.Key, group => group.First().ObjectId);
            foreach (var fivetranRecord in GetFivetranRecordsFiltered())
            {
                if (schemaAndTableNameToObjectRowId.TryGetValue((fivetranRecord.BrivitroSchemaName, fivetranRecord.BrivitroObjectName), out var objectRowId))
                {
                    fivetranObjectRowIdToFivetranRecord.Add(objectRowId, fivetranRecord);
                }
            }

            return fivetranObjectRowIdToFivetranRecord;
        }

        /// <summary>
        /// Destination tables are searched only in the linked source whose external id equals the
        /// database name. Without such a linked source the map is empty and no process gets an
        /// outflow.
        /// </summary>
        private Dictionary<int, TableObject> GetFivetranObjectRowIdToTargetTable(
            Dictionary<int, FivetranETLProgramRecord> objectRowIdToFivetranRecord)
        {
            var objectRowIdToTargetTable = new Dictionary<int, TableObject>();

            var linkedSource =
                SynchronizeParameters.ImportDatabaseRow.LinkedSourceRows.FirstOrDefault(linkedSource =>
                    linkedSource.ExternalId == SynchronizeParameters.DatabaseName);
            if (linkedSource == null)
            {
                return objectRowIdToTargetTable;
            }

            // Keys are lowercased (schema, name) pairs, with the first table kept for each key, so
            // matching ignores case.
            var schemaAndTableName = LinkedSourcesHelper.GetTablesForLinkedSourceId(linkedSource.Id)
                .GroupBy(table => (table.Schema.ToLower(), table.Name.ToLower()))
                .ToDictionary(group => group.Key, group => group.First());

            foreach (var (objectRowId, fivetranRecord) in objectRowIdToFivetranRecord)
            {
                // Tries the destination schema and table names first, then an empty schema with
                // the same table name. Example: destination Sales.Orders matches ("sales",
                // "orders"), or failing that ("", "orders").
                if (schemaAndTableName.TryGetValue(
                        (fivetranRecord.SchemaDestinationName.ToLower(), fivetranRecord.TableDestinationName.ToLower()),
                        out var table)
                    || schemaAndTableName.TryGetValue(
                        (string.Empty, fivetranRecord.TableDestinationName.ToLower()), out table))
                {
                    objectRowIdToTargetTable.Add(objectRowId, table);
                }
            }

            return objectRowIdToTargetTable;
        }

        /// <summary>
        /// Builds the source table index once from all linked source rows and the database name. It
        /// then picks the matching path per record based on the connector's service.
        /// </summary>
        private Dictionary<int, TableObject> GetFivetranObjectRowIdToSourceTable(Dictionary<int, FivetranETLProgramRecord> objectRowIdToFivetranRecord)
        {
            var objectRowIdToSourceTable = new Dictionary<int, TableObject>();
            var sourceTableHelper = new SourceTableHelper();
            var sourceTablesDictionary = sourceTableHelper.GetSourceTablesDictionary(
                SynchronizeParameters.ImportDatabaseRow.LinkedSourceRows,
                SynchronizeParameters.DatabaseName);

            foreach (var (objectRowId, fivetranRecord) in objectRowIdToFivetranRecord)
            {
                if (fivetranRecord.SourceService == MICROSOFT_LISTS)
                {
                    AddMicrosoftListsSourceToDictionary(objectRowIdToSourceTable, sourceTablesDictionary, objectRowId,
                        fivetranRecord, sourceTableHelper);
                }
                else
                {
                    AddDefaultSourceToDictionary(objectRowIdToSourceTable, sourceTablesDictionary, objectRowId,
                        fivetranRecord);
                }
            }

            return objectRowIdToSourceTable;
        }

        /// <summary>
        /// Matches on the lowercased source table name alone, ignoring connector and schema. The
        /// name index is rebuilt from every source table on each call.
        /// </summary>
        private static void AddMicrosoftListsSourceToDictionary(
            Dictionary<int, TableObject> objectRowIdToSourceTable,
            Dictionary<SourceTableHelper.SourceTableKey, TableObject> sourceTablesDictionary,
            int objectRowId,
            FivetranETLProgramRecord fivetranRecord,
            SourceTableHelper sourceTableHelper)
        {
            if (sourceTableHelper
                .GetSourceTablesForMicrosoftListsDictionary(sourceTablesDictionary.Values)
                .TryGetValue(fivetranRecord.TableSourceName.ToLower(), out var table))
            {
                objectRowIdToSourceTable.Add(objectRowId, table);
            }
        }

        /// <summary>
        /// Matches on connector id plus lowercased source schema and table names, falling back to
        /// an empty schema. The connector id is used as stored, without changing its case.
        /// </summary>
        private static void AddDefaultSourceToDictionary(
            Dictionary<int, TableObject> objectRowIdToSourceTable,
            Dictionary<SourceTableHelper.SourceTableKey, TableObject> sourceTablesDictionary,
            int objectRowId,
            FivetranETLProgramRecord fivetranRecord)
        {
            if (sourceTablesDictionary.TryGetValue((new SourceTableHelper.SourceTableKey(fivetranRecord.SourceConnectorId,
                        fivetranRecord.SchemaSourceName.ToLower(), fivetranRecord.TableSourceName.ToLower())), out var table)
                || sourceTablesDictionary.TryGetValue((new SourceTableHelper.SourceTableKey(fivetranRecord.SourceConnectorId,
                        string.Empty, fivetranRecord.TableSourceName.ToLower())), out table))
            {
                objectRowIdToSourceTable.Add(objectRowId, table);
            }
        }

        /// <summary>
        /// Runs a single column query for the database of the first intersected row's destination
        /// table, then keeps, for each row, the columns whose table id is that row's destination
        /// table id. With no intersected rows FirstOrDefault gives 0, and the query still runs
        /// before an empty dictionary is returned.
        /// </summary>
        private static Dictionary<int, ColumnRowSummary[]> GetFivetranObjectRowIdToTargetColumns(int[] intersectionOfObjectRowIds, Dictionary<int, TableObject> fivetranObjectRowIdToTargetTable)
        {
            // it is enough to do the below query once, because they all use the same database, because they all have the same schema name
            int databaseId = intersectionOfObjectRowIds
                .Select(objectRowId => fivetranObjectRowIdToTargetTable[objectRowId])
                .Select(table => table.DatabaseId).FirstOrDefault();
            var targetColumns = App.StaticData.UnitOfWork.Column.GetColumnsForLineageByDatabaseId(databaseId, null)
                .ToArray();

            return intersectionOfObjectRowIds.ToDictionary(
                fivetranObjectRowId => fivetranObjectRowId,
                fivetranObjectRowId => targetColumns.Where(column =>
                    column.TableId == fivetranObjectRowIdToTargetTable[fivetranObjectRowId].Id).ToArray()
            );
        }

        /// <summary>
        /// Source tables can sit in different databases, so columns are loaded once per distinct
        /// database id and then filtered per row by table id. Example: three rows whose source
        /// tables are in databases 7, 7 and 9 make two column queries.
        /// </summary>
        private static Dictionary<int, ColumnRowSummary[]> GetFivetranObjectRowIdToSourceColumns(
            int[] intersectionOfObjectRowIds,
            Dictionary<int, TableObject> fivetranObjectRowIdToSourceTable)
        {
            var distinctDatabaseIds = intersectionOfObjectRowIds
                .Select(objectRowId => fivetranObjectRowIdToSourceTable[objectRowId])
                .Select(table => table.DatabaseId).Distinct();
            var sourceColumns = distinctDatabaseIds.ToDictionary(
                databaseId => databaseId,
                databaseId => App.StaticData.UnitOfWork.Column.GetColumnsForLineageByDatabaseId(databaseId, null).ToArray()
            );

            return intersectionOfObjectRowIds.ToDictionary(
                fivetranObjectRowId => fivetranObjectRowId,
                fivetranObjectRowId =>
                    sourceColumns[fivetranObjectRowIdToSourceTable[fivetranObjectRowId].DatabaseId].Where(
                        column => column.TableId ==
                                  fivetranObjectRowIdToSourceTable[fivetranObjectRowId].Id).ToArray()
            );
        }

        /// <summary>
        /// Nothing is read; the result only reports success.
        /// </summary>
        public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize, bool canReadParameters = true)
        {
            return new ParametersSynchronizationResult(true);
        }

        /// <summary>
        /// Fivetran objects have no columns, dependencies, relations, triggers or unique
        /// constraints to read here, so this method and the ones below throw NotSupportedException
        /// for any call.
        /// </summary>
        public override ColumnsSynchronizationResult GetColumns(string query,
            in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            throw new NotSupportedException();
        }

        public override DependenciesSynchronizationResult GetDependencies(string query)
        {
            throw new NotSupportedException();
        }

        public override RelationsSynchronizationResult GetRelations(string query,
            in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            throw new NotSupportedException();
        }

        public override TriggersSynchronizationResult GetTriggers(string query,
            in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            throw new NotSupportedException();
        }

        public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query,
            in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            throw new NotSupportedException();
        }
    }
}
