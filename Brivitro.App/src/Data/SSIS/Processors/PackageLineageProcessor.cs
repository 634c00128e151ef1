/*
 * Builds the lineage record for one SSIS task: it creates a DataProcessRow for the task and
 * attaches inflow and outflow rows that point at documented tables, structures, procedures or
 * known source and destination objects. GetProcessLineage is the entry point. It first handles the
 * task's connections, then takes exactly one of three routes: the task's pipeline components, its
 * remote path, or a SQL script parsed against documented databases. The tables dictionary is a
 * lazily filled cache keyed by database id, shared with the caller and extended here with TryAdd.
 * Procedures are cached per instance, and each step opens and disposes its own unit of work.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Data.SSIS.Helpers;
using Brivitro.App.Helpers.LinkedSources;
using static Brivitro.App.StaticData;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Helpers.Extensions;
using Brivitro.Import;
using Brivitro.Import.Enums;
using Brivitro.Import.Models;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Model.Enums;
using Brivitro.Model.Helpers;
using Brivitro.SSISConnector.DtsxParser;
using Brivitro.SSISConnector.DtsxParser.XmlModels;
using Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks;
using Brivitro.Shared.Enums;
using Task = Brivitro.SSISConnector.DtsxParser.Task;
using ConnectionTypeEnum = Brivitro.SSISConnector.DtsxParser.ConnectionTypeEnum;

namespace Brivitro.App.Data.SSIS.Processors
{
    /// <summary>
    /// Holds the inputs for one task of one package. proceduresDictionary lives as long as the
    /// instance, so procedures loaded for a documentation are reused by later calls on the same
    /// object.
    /// </summary>
    public class PackageLineageProcessor
    {
        private readonly List<DocumentationObject> databasesList;
        /// <summary>
        /// Table lists keyed by database id. The same dictionary object is filled here with TryAdd,
        /// so lists loaded for one task stay available to whoever holds it afterwards.
        /// </summary>
        private readonly ConcurrentDictionary<int, List<TableObject>> tables;
        private readonly Package package;
        private readonly Task task;
        private readonly ObjectRow synchronizedPackageObject;
        private readonly List<ConnectionManager> projectConnectionManagers;
        /// <summary>
        /// Objects whose ExternalId is compared with a pipeline component's FullPath to decide
        /// whether a component maps straight to a known object.
        /// </summary>
        private readonly List<ObjectRow> sourcesAndDestinationsObjects;
        /// <summary>
        /// Filled only by ProcessCall, keyed by documentation id, so each documentation's
        /// procedures are queried at most once per instance.
        /// </summary>
        private readonly Dictionary<int, List<BaseDataObject>> proceduresDictionary = new Dictionary<int, List<BaseDataObject>>();

        public PackageLineageProcessor(List<DocumentationObject> databasesList,
            ConcurrentDictionary<int, List<TableObject>> tables, Package package, Task task,
            ObjectRow synchronizedPackageObject, List<ConnectionManager> projectConnectionManagers,
            List<ObjectRow> sourcesAndDestinationsObjects)
        {
            this.databasesList = databasesList;
            this.tables = tables;
            this.package = package;
            this.task = task;
            this.synchronizedPackageObject = synchronizedPackageObject;
            this.projectConnectionManagers = projectConnectionManagers;
            // A null list becomes empty, so the ExternalId lookups further down can run without
            // null checks.
            this.sourcesAndDestinationsObjects = sourcesAndDestinationsObjects ?? new List<ObjectRow>();
        }

        /// <summary>
        /// Returns null when databasesList, tables, package or synchronizedPackageObject is null.
        /// Otherwise the connection step runs whenever the task has connections, and then one of
        /// the three else-if branches always runs. For example, a task with connections, no
        /// pipeline components and no remote path goes through both the connection step and the
        /// script step.
        /// </summary>
        public DataProcessRow GetProcessLineage()
        {
            if (databasesList == null || tables == null || package == null || synchronizedPackageObject == null)
                return null;

            // The process row is created before any flow, because every flow and column row built
            // later references it.
            DataProcessRow dataProcess = Data.SSIS.Helpers.SSISPackageLineageHelper.CreateTaskDataProcessRow(
                package,
                synchronizedPackageObject, task);

            // Connection handling is independent of the branch below, so its rows are added
            // alongside whatever the branch adds.
            if (task.Connections.Count > 0)
            {
                ProcessLineageForTasksWithConnections(databasesList, tables, task, dataProcess);
            }

            // Pipeline components take priority: when any exist, RemotePath and the script are not
            // looked at.
            if (task.PipelineComponents != null && task.PipelineComponents.Count > 0)
            {
                ProcessLineageForTasksWithPipelineConnections(package, databasesList, tables, task, dataProcess);
            }
            else if (!string.IsNullOrEmpty(task.RemotePath))
            {
                ProcessLineageForTaskWithRemotePath(package, databasesList, task, dataProcess);
            }
            else
            {
                // This fallback does nothing unless the process row carries a script.
                ProcessLineageForTasksWithoutConnections(package, databasesList, tables, task, dataProcess);
            }

            return dataProcess;
        }

        /// <summary>
        /// For each connection, a known object is used when one is found through the matching
        /// pipeline component; otherwise the connection's tables are resolved in documented
        /// databases. Local_Variable connections become inflows and Test_Connection connections
        /// become outflows. Any other type, or a null direction from GetDirection, adds nothing.
        /// </summary>
        private void ProcessLineageForTasksWithConnections(List<DocumentationObject> databasesList,
            ConcurrentDictionary<int, List<TableObject>> tables, Task task, DataProcessRow dataProcess)
        {
            if (databasesList == null || tables == null || task?.Connections == null || dataProcess == null) return;

            using Autofac.Features.OwnedInstances.Owned<IConcurrentUnitOfWork> concurrentUnitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create();
            // Loaded once before the loop and used only to locate flat-file hosts by structure.
            List<TableObject> allTables = concurrentUnitOfWork.Value.Table.GetObjectsByObjectType(SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Structure));

            foreach (Connection connection in task.Connections)
            {
                // A null connection also passes this pattern, but
                // GetMatchedPipelineByTaskConnection returns null for it, so it adds nothing.
                if (connection is not { ConnectionType: ConnectionTypeEnum.DotnetProvider })
                {
                    var pipeline = GetMatchedPipelineByTaskConnection(connection, task);

                    // A connection is used only if a pipeline component with a FullPath references
                    // it. The database lookup in the else-if below is reached only when that
                    // component has no matching known object.
                    if (pipeline?.FullPath != null)
                    {
                        var matchedPipeline = sourcesAndDestinationsObjects
                            .Where(s => string.Equals(s.ExternalId, pipeline.FullPath))
                            .FirstOrDefault();

                        if (matchedPipeline != null)
                        {
                            var flowDirection = connection.GetDirection();

                            if (flowDirection != null)
                            {
                                // The direction from GetDirection is only passed on to the row.
                                // The connection type alone decides whether the row lands in
                                // InflowRows or OutflowRows.
                                if (connection.ConnectionType == ConnectionTypeEnum.Local_Variable)
                                {
                                    var dataFlow = Helpers.SSISPackageLineageHelper.CreateDataFlowRowForSSIS(
                                        matchedPipeline, flowDirection, dataProcess);
                                    if (dataFlow != null) dataProcess.InflowRows.Add(dataFlow);
                                }
                                else if (connection.ConnectionType == ConnectionTypeEnum.Test_Connection)
                                {
                                    var dataFlow = Helpers.SSISPackageLineageHelper.CreateDataFlowRowForSSIS(
                                        matchedPipeline, flowDirection, dataProcess);
                                    if (dataFlow != null) dataProcess.OutflowRows.Add(dataFlow);
                                }
                            }
                        }
                        else if (connection.Database != null)
                        {
                            // Candidate database ids come from two sources. Flat files first
                            // contribute the ids of documents found by host in allTables, with
                            // null ids dropped. Then every connection adds the DatabaseId of each
                            // matching documentation object.
                            List<int> databaseIds = new List<int>();
                            TableObject table = null;

                            if (connection.Database.Equals("FlatFile"))
                            {
                                databaseIds = Helpers.SSISPackageLineageHelper.GetDocumentIdsFromFlatFileHost(connection, allTables)?.Where(id => id.HasValue).Select(id => id.Value).ToList() ?? new List<int>();
                            }

                            var matchingDocumentationsIds = Helpers.SSISPackageLineageHelper.GetMatchingDocumentationObjects(connection, databasesList);
                            databaseIds.AddRange(matchingDocumentationsIds.Select(doc => doc.DatabaseId));

                            foreach (int databaseId in databaseIds)
                            {
                                // On a cache miss the tables are read and offered to the shared
                                // dictionary. If another thread added the id first, TryAdd keeps
                                // that entry while this loop goes on with the list it just read.
                                if (!tables.TryGetValue(databaseId, out List<TableObject> dbTables))
                                {
                                    dbTables = concurrentUnitOfWork.Value.Table.GetTableObjects(databaseId);
                                    tables.TryAdd(databaseId, dbTables);
                                }

                                // Flat-file tables match on an exact, case-sensitive name equal to
                                // connection.Table, and tables with a null Name are skipped. Other
                                // connections use the predicate from SSISHelper.
                                if (connection.Database.Equals("FlatFile"))
                                {
                                    // table is reassigned on every database id, so a match in one
                                    // database does not carry over to the next.
                                    table = dbTables
                                        .Where(t => t != null && t.Name?.Equals(connection?.Table) == true)
                                        .FirstOrDefault();
                                }
                                else
                                {
                                    table = dbTables.Where(SSISHelper.ConnectionPredicate(connection)).FirstOrDefault();
                                }

                                var flowDirection = connection.GetDirection();

                                if (table != null && flowDirection != null)
                                {
                                    if (connection.ConnectionType == ConnectionTypeEnum.Local_Variable)
                                    {
                                        var dataFlow = Helpers.SSISPackageLineageHelper.CreateDataFlowRowForSSIS(
                                            table, flowDirection, dataProcess);
                                        if (dataFlow != null) dataProcess.InflowRows.Add(dataFlow);
                                    }
                                    else if (connection.ConnectionType == ConnectionTypeEnum.Test_Connection)
                                    {
                                        var dataFlow = Helpers.SSISPackageLineageHelper.CreateDataFlowRowForSSIS(
                                            table, flowDirection, dataProcess);
                                        if (dataFlow != null) dataProcess.OutflowRows.Add(dataFlow);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns the first component with a component connection whose RefID equals the
        /// connection's RefId, compared ordinally. It returns null when the task has no components,
        /// the RefId is null or nothing matches.
        /// </summary>
        private PipelineComponent GetMatchedPipelineByTaskConnection(Connection connection, Task task)
        {
            if (task?.PipelineComponents == null || connection?.RefId == null) return null;

            string refId = connection.RefId;
            foreach (var pipeline in task.PipelineComponents)
            {
                if (pipeline.ComponentConnections.Any(c => string.Equals(c.RefID, refId)))
                {
                    return pipeline;
                }
            }

            return null;
        }

        /// <summary>
        /// Every component with inputs and a known object adds rows. Each input with at least one
        /// external metadata column adds an outflow, and each such output adds an inflow. An input
        /// marks data written to the known object, and an output marks data read from it. For
        /// example, a destination component with one input holding three external columns adds one
        /// outflow row for its object.
        /// </summary>
        private void ProcessLineageForTasksWithPipelineConnections(Package package,
            List<DocumentationObject> databasesList,
            ConcurrentDictionary<int, List<TableObject>> tables, Task task, DataProcessRow dataProcess)
        {
            if (databasesList == null || tables == null || task == null || dataProcess == null) return;

            foreach (var connection in task.PipelineComponents)
            {
                // A component without inputs is skipped before its outputs are checked, so a
                // source-only component with a null input list adds nothing.
                if (connection?.ComponentInput == null) continue;
                var matchedPipeline = sourcesAndDestinationsObjects
                    .Where(s => string.Equals(s.ExternalId, connection.FullPath))
                    .FirstOrDefault();

                // Because the object is non-null from here on, ProcessConnection always takes its
                // early dbObject branch when called from this method.
                if (matchedPipeline == null) continue;

                foreach (var pipelineInput in connection.ComponentInput)
                {
                    if (pipelineInput.ExternalMetadataColumns.ExternalMetadataColumn.Count > 0)
                    {
                        ProcessConnection(matchedPipeline, package, databasesList, tables, dataProcess,
                            connection,
                            FlowDirectionEnum.Direction.Outflow);
                    }
                }

                if (connection?.ComponentOutput == null) continue;
                foreach (var pipelineOutput in connection.ComponentOutput)
                {
                    {
                        if (pipelineOutput.ExternalMetadataColumns.ExternalMetadataColumn.Count > 0)
                        {
                            ProcessConnection(matchedPipeline, package, databasesList, tables, dataProcess,
                                connection,
                                FlowDirectionEnum.Direction.Inflow);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Script lineage needs a connection manager whose DTSID equals task.ConnectionFieldValue.
        /// Package-level managers are searched before project-level ones. The manager's connection
        /// string is then parsed into details used to pick the documentations the script is run
        /// against.
        /// </summary>
        private void ProcessLineageForTasksWithoutConnections(Package package, List<DocumentationObject> databasesList,
            ConcurrentDictionary<int, List<TableObject>> tables, Task task, DataProcessRow dataProcess)
        {
            if (dataProcess == null) return;

            if (!string.IsNullOrEmpty(dataProcess.Script))
            {
                ConnectionManager matchingConnectionManager = package.ExternalConnectionManagers?
                    .FirstOrDefault(p => string.Equals(p?.DTSID, task?.ConnectionFieldValue));

                matchingConnectionManager ??=
                    projectConnectionManagers?.FirstOrDefault(p => string.Equals(p?.DTSID, task?.ConnectionFieldValue));

                // Without a non-empty connection string no database can be identified, so no
                // script rows are added.
                if (string.IsNullOrEmpty(matchingConnectionManager?.ObjectDataType?.ConnectionManager
                        ?.ConnectionString)) return;
                var details = LinkedSourcesHelper.GetConnectionDetailsFromConnectionString(matchingConnectionManager
                    .ObjectDataType.ConnectionManager
                    .ConnectionString);

                // Each documentation id gets its own parse of the same script, because the SQL
                // dialect and the tables come from that documentation.
                foreach (var databaseId in DataFlowHelpersShared.GetDocumentationsIds(databasesList, details))
                {
                    ProcessDocumentationId(databaseId, dataProcess, tables);
                }
            }
        }

        /// <summary>
        /// Inflows come first, then outflows, and only after that the column links.
        /// AddExternalColumnDataFlow finds its rows by looking in InflowRows and OutflowRows, so it
        /// must run after both lists are filled.
        /// </summary>
        private void ProcessLineageForTaskWithRemotePath(Package package,
            List<DocumentationObject> databasesList, Task task, DataProcessRow dataProcess)
        {
            if (databasesList.IsNullOrEmpty() || dataProcess == null) return;

            var inTables = AddExternalInDataFlow(task, databasesList, dataProcess);
            var outTables = AddExternalOutDataFlow(package, task, databasesList, dataProcess);

            AddExternalColumnDataFlow(inTables, outTables, dataProcess);
        }

        /// <summary>
        /// Parses the script in the documentation's SQL dialect; when none is found,
        /// GetValueOrDefault supplies the enum's default value. Every table in every query becomes
        /// an Inflow through ProcessTable, every call goes to ProcessCall, and any other statement
        /// is ignored.
        /// </summary>
        private void ProcessDocumentationId(int documentationId, DataProcessRow dataProcess,
            ConcurrentDictionary<int, List<TableObject>> tables)
        {
            if (string.IsNullOrEmpty(dataProcess.Script))
            {
                return;
            }

            // Starts as the Null wrapper so the finally block has a valid value to release even if
            // GetLogWriter throws.
            LineageLoggerManager.TextWriterWrapper textWriterWrapper = LineageLoggerManager.TextWriterWrapper.Null;
            try
            {
                textWriterWrapper = LineageLoggerManager.GetLogWriter();
                textWriterWrapper.Writer.WriteLine("Parsing SSIS task [" + dataProcess.DisplayName + "]");
                Parsers.Domain.SqlLanguage sqlLanguage =
                    DataFlowHelper.GetSqlLanguage(documentationId).GetValueOrDefault();
                // Passing false to TimedParse runs the parse as configured by SQLParserHelper. The
                // statements it returns are what drive the table and call handling below.
                var statements = SQLParserHelper.TimedParse(new Parsers.SqlInterpreter(dataProcess.Script,
                    textWriterWrapper.Writer, sqlLanguage), false);
                textWriterWrapper.Writer.WriteLine("Finished parsing SSIS task [" + dataProcess.DisplayName + "]");
                if (!statements.IsNullOrEmpty())
                {
                    foreach (Parsers.Domain.Statements.IStatement statement in statements)
                    {
                        // Only Query and Call statements produce rows; every other statement type
                        // is skipped.
                        if (statement is Parsers.Domain.Statements.Query query)
                        {
                            foreach (Parsers.Domain.Table tableIdentifier in query.Tables)
                            {
                                ProcessTable(documentationId, dataProcess, tables,
                                    tableIdentifier.Identifier?.Schema, tableIdentifier.Identifier?.Name,
                                    FlowDirectionEnum.Direction.Inflow);
                            }
                        }
                        else if (statement is Parsers.Domain.Statements.Call call)
                        {
                            // Any exception thrown from here on is caught below, so a failure for
                            // one documentation ends only this documentation's parse, and the
                            // caller's loop moves on to the next.
                            ProcessCall(documentationId, dataProcess, call);
                        }
                    }
                }
            }
            catch
            {
                //ignore
            }
            finally
            {
                // Runs on success and on failure, so the writer obtained above is always handed
                // back.
                LineageLoggerManager.StopUsingLogWriter(textWriterWrapper);
            }
        }

        /// <summary>
        /// Resolves the called procedure by exact name only, so the schema in the call's identifier
        /// is ignored. A hit adds the procedure as an outflow and the synchronized package object
        /// as an inflow. For example, a script with a call to a procedure named Load, where the
        /// documentation has a procedure Load, adds one outflow row for Load and one inflow row for
        /// the package.
        /// </summary>
        private void ProcessCall(int documentationId, DataProcessRow dataProcess,
            Parsers.Domain.Statements.Call call)
        {
            using IConcurrentUnitOfWork concurrentUnitOfWork =
                App.StaticData.ConcurrentUnitOfWorkFactory.Create().Value;
            // Cache lookup first; the database is queried only the first time a documentation id
            // is seen by this instance.
            if (!proceduresDictionary.TryGetValue(documentationId, out var databaseProcedures))
            {
                databaseProcedures = concurrentUnitOfWork.Procedure.GetProceduresByDatabase(documentationId,
                    SharedObjectTypeEnum.ObjectType.Procedure);
                proceduresDictionary[documentationId] = databaseProcedures;
            }

            var procedure = databaseProcedures.FirstOrDefault(p =>
                string.Equals(p.Name, call.ObjectIdentifier.Name));

            if (procedure == null) return;

            var dataFlow = Helpers.SSISPackageLineageHelper.CreateDataFlowRowForSSIS(procedure,
                FlowDirectionEnum.Direction.Outflow, dataProcess);
            // When no row can be created for the procedure, the matching package inflow is not
            // added either, so the two rows appear only together.
            if (dataFlow == null) return;
            dataProcess.OutflowRows.Add(dataFlow);

            var dataFlowInflow = new DataFlowRow(dataProcess, new SynchronizationDataFlowObject(synchronizedPackageObject, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)), ManagingRowsEnum.ManagingRows.Added);
            dataProcess.InflowRows.Add(dataFlowInflow);
        }

        /// <summary>
        /// Finds the table or view by name and schema in the cached list and adds its row to
        /// InflowRows. The given direction is used for that row and, reversed, for the package row
        /// that AddOutDataFlowTable adds next.
        /// </summary>
        private void ProcessTable(int documentationId, DataProcessRow dataProcess,
            ConcurrentDictionary<int, List<TableObject>> tables, string schema, string tableName, FlowDirectionEnum.Direction direction)
        {
            using Autofac.Features.OwnedInstances.Owned<IConcurrentUnitOfWork> concurrentUnitOfWork =
                App.StaticData.ConcurrentUnitOfWorkFactory.Create();
            if (!tables.TryGetValue(documentationId, out List<TableObject> dbTables))
            {
                dbTables = concurrentUnitOfWork.Value.Table.GetTableObjects(documentationId);
                tables.TryAdd(documentationId, dbTables);
            }

            var table = SSISHelper.FindTableOrView(dbTables, tableName, schema);
            if (table == null) return;
            var dataFlow = Helpers.SSISPackageLineageHelper.CreateDataFlowRowForSSIS(table, direction, dataProcess);
            // The package row is added only after a table row exists, so a missing table adds
            // nothing at all.
            if (dataFlow == null) return;
            dataProcess.InflowRows.Add(dataFlow);
            
            AddOutDataFlowTable(dataProcess, direction);
        }
        
        /// <summary>
        /// Adds a row for the synchronized package object to OutflowRows, using the direction from
        /// GetOppositeDirection. It copies the process's LineageSource onto the row.
        /// </summary>
        private void AddOutDataFlowTable(DataProcessRow dataProcess, FlowDirectionEnum.Direction direction)
        {
            var oppositeDirection = FlowDirectionEnum.GetOppositeDirection(direction);
            var dataFlowInflow = new DataFlowRow(dataProcess, new SynchronizationDataFlowObject(synchronizedPackageObject, FlowDirectionEnum.TypeToString(oppositeDirection)), ManagingRowsEnum.ManagingRows.Added)
            {
                LineageSource = dataProcess.LineageSource
            };
            dataProcess.OutflowRows.Add(dataFlowInflow);
        }

        /// <summary>
        /// Takes one of two routes. With a known object, that object alone gets a row. Otherwise
        /// each component connection is matched to documentations, and every table name taken from
        /// the component is looked up in each matched database. Outflow rows go to OutflowRows and
        /// anything else to InflowRows.
        /// </summary>
        private void ProcessConnection(ObjectRow dbObject, Package package, List<DocumentationObject> databasesList,
            ConcurrentDictionary<int, List<TableObject>> tables, DataProcessRow dataProcess,
            PipelineComponent connection, FlowDirectionEnum.Direction direction)
        {
            // This check runs before the known-object route, so even a known object gets no row
            // when the component has no component connections.
            if (package == null || databasesList == null || connection?.ComponentConnections == null ||
                connection.ComponentConnections.Count == 0)
            {
                return;
            }

            if (dbObject != null)
            {
                var dataFlow = Helpers.SSISPackageLineageHelper.CreateDataFlowRowForSSIS(dbObject, direction, dataProcess);
                if (dataFlow == null) return;
                if (direction == FlowDirectionEnum.Direction.Outflow)
                {
                    dataProcess.OutflowRows.Add(dataFlow);
                }
                else
                {
                    dataProcess.InflowRows.Add(dataFlow);
                }

                return;
            }

            // Matches from all component connections are collected first, and the same
            // documentation can be listed more than once.
            List<DocumentationObject> matchedComponents = new List<DocumentationObject>();
            using Autofac.Features.OwnedInstances.Owned<IConcurrentUnitOfWork> concurrentUnitOfWork =
                App.StaticData.ConcurrentUnitOfWorkFactory.Create();
            foreach (var componentConnection in connection.ComponentConnections)
            {
                var matchedDocs = SSISHelper.GetMatchingDocumentationObjects(package, componentConnection, databasesList, projectConnectionManagers);
                matchedComponents.AddRange(matchedDocs);
            }

            foreach (var matchedDocument in matchedComponents)
            {
                var dbId = matchedDocument.DatabaseId;
                if (!tables.TryGetValue(dbId, out List<TableObject> dbTables))
                {
                    dbTables = concurrentUnitOfWork.Value.Table.GetTableObjects(dbId);
                    tables.TryAdd(dbId, dbTables);
                }

                // The names depend only on the component, so the same names are tried in every
                // matched documentation.
                var tableNames = SSISHelper.GetTableNameFromComponent(connection);
                foreach (var tableOrViewName in tableNames)
                {
                    var matchingTable = SSISHelper.FindTableOrView(dbTables, tableOrViewName);

                    if (matchingTable != null)
                    {
                        var dataFlow = Helpers.SSISPackageLineageHelper.CreateDataFlowRowForSSIS(matchingTable, direction,
                            dataProcess);
                        if (dataFlow != null)
                        {
                            if (direction == FlowDirectionEnum.Direction.Outflow)
                            {
                                dataProcess.OutflowRows.Add(dataFlow);
                            }
                            else
                            {
                                dataProcess.InflowRows.Add(dataFlow);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks only at databases whose Type is a valid cloud storage string. It matches
        /// structures whose Location equals RemotePath exactly, and falls back to the value of the
        /// package variable named by RemotePath. The matched structures are returned for the column
        /// join.
        /// </summary>
        private List<TableByDatabaseIdObject> AddExternalInDataFlow(Task task, List<DocumentationObject> databasesList,
            DataProcessRow dataProcess)
        {
            var databases = databasesList.Where(db => CloudStorageTypeEnum.IsValidDatabaseString(db.Type));
            List<TableByDatabaseIdObject> tables = new List<TableByDatabaseIdObject>();
            using Autofac.Features.OwnedInstances.Owned<IConcurrentUnitOfWork> concurrentUnitOfWork =
                App.StaticData.ConcurrentUnitOfWorkFactory.Create();
            foreach (var database in databases)
            {
                var structures = concurrentUnitOfWork.Value.Table.GetStructuresByDatabase(database.DatabaseId, false);

                // First, try to match by checking if the structure's location matches the task's remote path.
                var databaseTables = structures.Where(structure => structure.Location == task.RemotePath).ToList();

                // If no match has been found, check if the structure's location matches the variable value.
                if (databaseTables.IsNullOrEmpty())
                {
                    // Only when no structure matched the raw path is the remote path treated as a
                    // variable name.
                    var variable = package.GetVariableByName(task.RemotePath);
                    if (variable != null)
                    {
                        databaseTables.AddRange(structures.Where(structure => structure.Location == variable.Value));
                    }
                }

                tables.AddRange(databaseTables);

                // Only this database's structures are added here, so each one is added once.
                foreach (var table in databaseTables)
                {
                    var dataFlow =
                        Helpers.SSISPackageLineageHelper.CreateDataFlowRowForSSIS(table, FlowDirectionEnum.Direction.Inflow,
                            dataProcess);
                    dataProcess.InflowRows.Add(dataFlow);
                }
            }

            return tables;
        }

        private List<TableByDatabaseIdObject> AddExternalOutDataFlow(Package package, Task task,
            List<DocumentationObject> databasesList,
            DataProcessRow dataProcess)
        {
            // Outflows also consider MANUAL databases, which the inflow side does not.
            var databases = databasesList.Where(db =>
                CloudStorageTypeEnum.IsValidDatabaseString(db.Type) || db.Type == "MANUAL");
            List<TableByDatabaseIdObject> tables = new List<TableByDatabaseIdObject>();
            using Autofac.Features.OwnedInstances.Owned<IConcurrentUnitOfWork> concurrentUnitOfWork =
                App.StaticData.ConcurrentUnitOfWorkFactory.Create();

            foreach (var database in databases)
            {
                // The manager is found by ObjectName equal to task.LocalPath, package managers
                // first, then project ones. It does not depend on the database, so every loop pass
                // finds the same one.
                var matchingConnectionManager =
                    package.ExternalConnectionManagers?.FirstOrDefault(manager =>
                        string.Equals(manager?.ObjectName, task?.LocalPath))
                    ?? projectConnectionManagers?.FirstOrDefault(manager =>
                        string.Equals(manager?.ObjectName, task?.LocalPath));

                if (matchingConnectionManager == null) continue;

                var structures = concurrentUnitOfWork.Value.Table.GetStructuresByDatabase(database.DatabaseId, false);

                // Try matching with the combined connection string and formatted remote path.
                string combinedPath = matchingConnectionManager.ObjectDataType.ConnectionManager.ConnectionString +
                                      "\\" + task.RemotePath.GetStringAfterLastCharacter('/');

                // Deferred query: it is evaluated by Any, AddRange and the foreach, each time
                // against the same structures list.
                var matchingStructures = structures
                    .Where(structure => string.Equals(structure.Location, combinedPath, StringComparison.OrdinalIgnoreCase));

                // If no matching structures were found, try using the variable value.
                if (!matchingStructures.Any())
                {
                    var variable = this.package.GetVariableByName(task.RemotePath);
                    if (variable == null) continue;  // Exit iteration if there's no matching variable.

                    matchingStructures = structures
                        .Where(structure => string.Equals(structure.Location,
                            matchingConnectionManager.ObjectDataType.ConnectionManager.ConnectionString + "\\" + variable.Value.GetStringAfterLastCharacter('/'),
                            StringComparison.OrdinalIgnoreCase));
                }

                tables.AddRange(matchingStructures);

                // As with the inflows, only this database's structures are added here, so each
                // one is added once.
                foreach (var table in matchingStructures)
                {
                    var dataFlow =
                        Helpers.SSISPackageLineageHelper.CreateDataFlowRowForSSIS(table, FlowDirectionEnum.Direction.Outflow, dataProcess);
                    dataProcess.OutflowRows.Add(dataFlow);
                }
            }

            return tables;
        }

        /// <summary>
        /// Loads the columns of every inflow and outflow structure and joins them by Name, using
        /// case-sensitive equality. Each pair gets a column row linked to the first inflow and
        /// outflow rows whose ObjectId equals the column's TableId. For example, inflow columns Id
        /// and Amount against outflow columns Id and Date give one pair, Id to Id.
        /// </summary>
        private void AddExternalColumnDataFlow(List<TableByDatabaseIdObject> inStructures,
            List<TableByDatabaseIdObject> outStructures,
            DataProcessRow dataProcess)
        {
            List<DataLineageColumnsFlowRow> columns = new List<DataLineageColumnsFlowRow>();
            List<ColumnObject> inColumns = new List<ColumnObject>();
            List<ColumnObject> outColumns = new List<ColumnObject>();
            using Autofac.Features.OwnedInstances.Owned<IConcurrentUnitOfWork> concurrentUnitOfWork =
                App.StaticData.ConcurrentUnitOfWorkFactory.Create();
            foreach (var structure in inStructures)
            {
                inColumns.AddRange(concurrentUnitOfWork.Value.Column.GetDataByTable(structure.Id, true));
            }

            foreach (var structure in outStructures)
            {
                outColumns.AddRange(concurrentUnitOfWork.Value.Column.GetDataByTable(structure.Id, true));
            }

            // An inner join, so a name present twice on each side yields four pairs, and a name on
            // only one side yields none.
            var matchingColumns = inColumns.Join(outColumns,
                obj1 => obj1.Name,
                obj2 => obj2.Name,
                (obj1, obj2) => Tuple.Create(obj1, obj2));

            foreach (var matchingColumn in matchingColumns)
            {
                var inflow = dataProcess.InflowRows
                    .Where(x => x.ObjectId == matchingColumn.Item1.TableId).FirstOrDefault();
                var outflow = dataProcess.OutflowRows
                    .Where(x => x.ObjectId == matchingColumn.Item2.TableId).FirstOrDefault();

                // A row is kept when at least one side has a matching flow row. The side without
                // one stays null in the column row.
                if (inflow != null || outflow != null)
                {
                    columns.Add(new DataLineageColumnsFlowRow
                    {
                        RowState = ManagingRowsEnum.ManagingRows.Added,
                        InflowRow = inflow,
                        InflowColumnId = matchingColumn.Item1.ColumnId,
                        InflowColumnName = matchingColumn.Item1.Name,
                        InflowColumnPath = matchingColumn.Item1.Path,
                        InflowColumnType = "COLUMN",
                        OutflowRow = outflow,
                        OutflowColumnId = matchingColumn.Item2.ColumnId,
                        OutflowColumnName = matchingColumn.Item2.Name,
                        OutflowColumnPath = matchingColumn.Item2.Path,
                        OutflowColumnType = "COLUMN",
                        Source = UserTypeEnum.UserType.System,
                        LineageSource = dataProcess.LineageSource,
                        ProcessRow = dataProcess
                    });
                }
            }

            // Added in a single step after the loop, so Columns is changed only once all pairs
            // have been examined.
            dataProcess.Columns.AddRange(columns);
        }
    }
}
