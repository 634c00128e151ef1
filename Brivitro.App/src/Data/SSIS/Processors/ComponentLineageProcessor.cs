/*
 * Builds component-level data lineage for the pipeline components of one SSIS package and appends
 * the resulting DataProcessRow objects to the bag the caller supplies. GetComponentLineage walks
 * every task's pipeline components and pairs each one with import table rows through
 * SSISComponentLineageHelper. Flat file components are resolved through their connection string.
 * Other components are resolved through their properties: table-name properties lead to a table
 * lookup and column lineage, while SqlCommand is handed to a DataFlowGenerator. Column lineage
 * first gives the process an inflow and an outflow row, then matches the component's external
 * metadata columns by name against the table's columns and the stored SSIS column rows.
 */
using Autofac;
using Autofac.Features.OwnedInstances;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Data.MetadataServer.Repositories;
using Brivitro.App.Data.SSIS.Helpers;
using Brivitro.App.Helpers.LinkedSources;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Tracking;
using Brivitro.Import.Models;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.SSISConnector.DtsxParser;
using Brivitro.SSISConnector.DtsxParser.XmlModels;
using Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks;
using Brivitro.Shared.Enums;
using Parsers.Domain;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Task = Brivitro.SSISConnector.DtsxParser.Task;
using Variable = Brivitro.SSISConnector.DtsxParser.Variable;

namespace Brivitro.App.Data.SSIS.Processors
{
    /// <summary>
    /// Processor for component-level lineage (Flat Files, Data Sources, OLE DB/ADO NET Sources and Destinations).
    /// </summary>
    public class ComponentLineageProcessor
    {
        private readonly ISynchronizeParameters synchronizeParameters;
        private readonly List<DocumentationObject> databases;
        private readonly ConcurrentBag<DataProcessRow> dataProcesses;
        private readonly ConcurrentDictionary<int, List<TableObject>> tables;
        private readonly Package package;
        private readonly List<ConnectionManager> projectConnectionManagers;
        private readonly CancellationToken cancellationToken;
        /// <summary>
        /// Lineage columns for the synchronized database, loaded once in the constructor and reused
        /// by every SqlCommand generation in this instance.
        /// </summary>
        private readonly List<ColumnRowSummary> columns;
        /// <summary>
        /// Passed through to DataFlowGenerator.Generate so SQL parsing can report progress.
        /// </summary>
        private readonly IImportProgressManager progressManager;

        public ComponentLineageProcessor(ISynchronizeParameters synchronizeParameters, List<DocumentationObject> databases,
            ConcurrentBag<DataProcessRow> dataProcesses, ConcurrentDictionary<int, List<TableObject>> tables, Package package,
            List<ConnectionManager> projectConnectionManagers, CancellationToken cancellationToken, IImportProgressManager progressManager)
        {
            this.synchronizeParameters = synchronizeParameters;
            this.databases = databases;
            this.dataProcesses = dataProcesses;
            this.tables = tables;
            this.package = package;
            this.projectConnectionManagers = projectConnectionManagers;
            this.cancellationToken = cancellationToken;
            // ToList materializes the query at construction time, so the static unit of work is
            // queried once per processor rather than once per SqlCommand property.
            columns = App.StaticData.UnitOfWork.Column.GetColumnsForLineageByDatabaseId(this.synchronizeParameters.DatabaseId).ToList();
            this.progressManager = progressManager;
        }

        /// <summary>
        /// Gets component-level lineage for all tasks in the package.
        /// </summary>
        public ConcurrentBag<DataProcessRow> GetComponentLineage()
        {
            // This list is created per call and shared across all tasks, so the helper can see
            // rows that were already matched by components of earlier tasks.
            var usedRowIds = new List<int>();

            // With no package or no tasks, the bag is returned unchanged, including any rows the
            // caller put in it before.
            if (package?.Tasks == null)
            {
                return dataProcesses;
            }

            foreach (var task in package.Tasks)
            {
                // Tasks whose PipelineComponents is null add nothing to the lineage.
                if (task.PipelineComponents != null)
                {
                    ProcessTaskComponentsForLineage(task, usedRowIds);
                }
            }

            return dataProcesses;
        }

        /// <summary>
        /// Processes all components in a task for lineage.
        /// </summary>
        private void ProcessTaskComponentsForLineage(Task task, List<int> usedRowIds)
        {
            // Any missing dependency ends processing of this task silently, with no rows added.
            if (task?.PipelineComponents == null || usedRowIds == null || 
                dataProcesses == null || tables == null || databases == null || 
                package == null || synchronizeParameters?.ImportDatabaseRow?.TableRows == null)
            {
                return;
            }

            foreach (var component in task.PipelineComponents)
            {
                if (component?.Name == null)
                {
                    continue;
                }

                // Every table row is tested against the component, so one component can be paired
                // with more than one row if the helper accepts several.
                foreach (var rowComponent in synchronizeParameters.ImportDatabaseRow.TableRows)
                {
                    if (!SSISComponentLineageHelper.ShouldProcessComponent(component, rowComponent, usedRowIds))
                    {
                        continue;
                    }

                    // The row id is recorded before processing, so it counts as used even when the
                    // branch below ends up adding no process.
                    usedRowIds.Add(rowComponent.ObjectId);
                    // A component with no class id still marks its row as used but gets no
                    // lineage, and IsLineageCreated is left unchanged.
                    if (component.ComponentClassId != null)
                    {
                        switch (component.ComponentClassId)
                        {
                            // Flat file sources and destinations have no table-name property, so
                            // they are matched to a table by connection string; every other class
                            // goes through its properties.
                            case ("Microsoft.FlatFileDestination"):
                            case ("Microsoft.FlatFileSource"):
                                ProcessFlatFileConnectionsForLineage(rowComponent, component);
                                break;
                            default:
                                ProcessComponentForLineage(task, rowComponent, component);
                                break;
                        }
                        // Set after either branch returns, whether or not any process was actually
                        // added.
                        component.IsLineageCreated = true;
                    }
                }
            }
        }

        /// <summary>
        /// Processes properties of components for lineage.
        /// </summary>
        private void ProcessComponentForLineage(Task task, ObjectRow rowComponent, PipelineComponent component)
        {
            if (task == null || rowComponent == null || component == null || tables == null)
            {
                return;
            }

            if (component?.Properties == null)
            {
                return;
            }

            // Properties are handled independently, so a component carrying both a table-name
            // property and SqlCommand can add more than one process.
            foreach (var property in component.Properties)
            {
                if (string.IsNullOrEmpty(property?.Value))
                {
                    continue;
                }

                if (string.IsNullOrEmpty(property?.Name))
                {
                    continue;
                }

                switch (property.Name)
                {
                    // The variable's value, not the property value, holds the schema-qualified
                    // name; an unknown variable produces no process.
                    case "OpenRowsetVariable":
                        Variable variable = package?.GetVariableByName(property.Value);
                        if (variable == null)
                        {
                            break;
                        }

                        (string schema, string table) tableDataFromVariableRowset = SSISHelper.ParseSchemaAndTableName(variable.Value);
                        ProcessComponentForLineageWithTableName(task, rowComponent, component, tableDataFromVariableRowset.schema, tableDataFromVariableRowset.table);
                        break;

                    case "OpenRowset":
                        // When a non-empty OpenRowsetVariable is present, OpenRowset is skipped,
                        // so only the variable path can add a process, even if that variable
                        // cannot be resolved.
                        if (component.Properties.Any(p => p?.Name == "OpenRowsetVariable" && !string.IsNullOrEmpty(p?.Value)))
                        {
                            break;
                        }
                        (string schema, string table) tableData = SSISHelper.ParseSchemaAndTableName(property.Value);
                        ProcessComponentForLineageWithTableName(task, rowComponent, component, tableData.schema, tableData.table);
                        break;

                    // These three property names all hold a schema-qualified name and are parsed
                    // the same way.
                    case "TableName" :
                    case "BulkInsertTableName":
                    case "TableOrViewName":
                        (string schemaTableInProperty , string tableTableInProperty ) = SSISHelper.ParseSchemaAndTableName(property.Value);
                        ProcessComponentForLineageWithTableName(task, rowComponent, component, schemaTableInProperty, tableTableInProperty);
                        break;

                    // The command text is not read here; the generator works from the row
                    // component itself.
                    case "SqlCommand":
                        ProcessComponentForLineageWithSqlCommand(rowComponent, component);
                        break;
                }
            }
        }

        /// <summary>
        /// Processes component lineage using SQL command.
        /// </summary>
        private void ProcessComponentForLineageWithSqlCommand(ObjectRow rowComponent, PipelineComponent component)
        {
            if (rowComponent == null || component == null)
            {
                return;
            }

            // Lineage can only be generated against databases linked to the row's source; with
            // none, nothing is added.
            var databasesForRow = LinkedSourcesHelper.GetDatabasesForLinkedSourceId(rowComponent.LinkedSourceId);
            if (databasesForRow.IsNullOrEmpty())
            {
                return;
            }

            var dataFlow = new DataFlowGenerator(component.GetName(), columns, string.Empty,
                synchronizeParameters.ImportDatabaseRow, null, databasesForRow);

            // Starts as an empty result, so a null return from Generate below leaves no processes
            // to add.
            var dataFlowResult = new DataFlowGenerationResult();
            // Any exception from language lookup, generation or enumeration is swallowed, so
            // processing continues with the next property; processes already added before the
            // failure stay in the bag.
            try
            {
                // An unknown SQL language becomes the enum's default value through
                // GetValueOrDefault rather than stopping generation.
                var databaseType = DataFlowHelper.GetSqlLanguage(rowComponent.LinkedSourceId);
                dataFlowResult = dataFlow.Generate(new List<ObjectRow>() { rowComponent }, databaseType.GetValueOrDefault(), cancellationToken, progressManager);
                if (dataFlowResult != null)
                {
                    foreach (DataProcessRow process in dataFlowResult.GetAllProcesses())
                    {
                        dataProcesses.Add(process);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Processes component lineage with table name.
        /// </summary>
        private void ProcessComponentForLineageWithTableName(Task task, ObjectRow rowComponent, PipelineComponent component, string schema, string tableName)
        {
            if (task == null || rowComponent == null || component == null)
            {
                return;
            }

            // Backslashes and double quotes are removed, so for example a parsed table
            // "\"Orders\"" becomes Orders before the table lookup.
            tableName = tableName?.Replace("\\", "")?.Replace("\"", "");
            schema = schema?.Replace("\\", "")?.Replace("\"", "");

            // The process row is created and added even when no matching table is found, so a
            // process without flows can end up in the bag.
            DataProcessRow dataProcess = SSISComponentLineageHelper.CreateDataComponentProcessRow(component, rowComponent);
            ProcessComponentConnectionsForLineage(task, rowComponent, dataProcess, component, schema, tableName);

            dataProcesses.Add(dataProcess);
        }

        /// <summary>
        /// Processes Flat File connections for lineage.
        /// </summary>
        private void ProcessFlatFileConnectionsForLineage(ObjectRow rowComponent, PipelineComponent component)
        {
            if (rowComponent == null || component == null || tables == null)
            {
                return;
            }

            // Flat file targets must be among the tables of the row's linked source; with none,
            // nothing is added.
            var tablesForRow = LinkedSourcesHelper.GetTablesForLinkedSourceId(rowComponent.LinkedSourceId);
            if (tablesForRow == null || tablesForRow.Count == 0)
            {
                return;
            }

            // The connection may come from the package or from the project-level connection
            // managers.
            var connection = SSISComponentLineageHelper.GetFlatFileTaskConnection(package, component, projectConnectionManagers);
            if (connection?.ObjectDataType?.ConnectionManager?.ConnectionString == null)
            {
                return;
            }

            var connectionString = connection.ObjectDataType.ConnectionManager.ConnectionString;
            // The table is chosen by matching its location against the connection string.
            var tableDbObject = SSISComponentLineageHelper.GetDbObjectByLocation(tablesForRow, connectionString);
            if (tableDbObject == null)
            {
                return;
            }

            // The row's type string decides whether the file is treated as a source or a
            // destination; an unrecognized type adds nothing.
            var connectionType = SSISHelper.GetConnectionTypeEnumByString(rowComponent.TypeAsString);
            if (connectionType == null)
            {
                return;
            }

            // Unlike the table-name path, the process is created and added only after every lookup
            // above has succeeded.
            var dataProcess = SSISComponentLineageHelper.CreateDataComponentProcessRow(component, rowComponent);
            ProcessComponentForColumnLineage(connectionType.Value, dataProcess, tableDbObject, component);
            dataProcesses.Add(dataProcess);
        }

        /// <summary>
        /// Processes column lineage for a component.
        /// </summary>
        private bool ProcessComponentForColumnLineage(ConnectionTypeEnum connectionType, DataProcessRow dataProcess, 
            TableObject tableDbObject, PipelineComponent component)
        {
            if (dataProcess == null || tableDbObject == null || component == null)
            {
                return false;
            }

            // Both start as empty rows and are replaced by the matching branch; a failing branch
            // returns nulls, which stops the column lineage below.
            DataFlowRow lookupFlow = new DataFlowRow();
            DataFlowRow processFlow = new DataFlowRow();

            // For a source, the table is the inflow and the component's own row is the outflow.
            // The destination call deconstructs its result in reverse order, so in both cases
            // lookupFlow ends up as the inflow row and processFlow as the outflow row.
            if (connectionType == ConnectionTypeEnum.SOURCE)
            {
                (lookupFlow, processFlow) = ProcessSourceConnection(dataProcess, tableDbObject, component);
            }
            else if (connectionType == ConnectionTypeEnum.DESTINATION)
            {
                (processFlow, lookupFlow) = ProcessDestinationConnection(dataProcess, tableDbObject, component);
            }

            // The owned unit of work is disposed when the block ends, including on the early
            // return.
            using (Owned<IConcurrentUnitOfWork> unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create())
            {
                // The columns of the matched database table are what the component's metadata
                // columns are compared against.
                var lookupTableColumns = unitOfWork.Value.Column.GetDataByTable(tableDbObject.Id, true);

                // A failed flow branch is only detected here, after the columns have already been
                // fetched.
                if (lookupTableColumns == null || lookupFlow == null || processFlow == null)
                {
                    return false;
                }

                // Input and output lineage both run; each one only acts if the component has that
                // kind of collection.
                GetInputComponentColumnLineage(component, dataProcess, lookupTableColumns, lookupFlow, processFlow);
                GetOutputComponentColumnLineage(component, dataProcess, lookupTableColumns, lookupFlow, processFlow);

                return true;
            }
        }

        /// <summary>
        /// Processes source connection for lineage.
        /// </summary>
        private (DataFlowRow, DataFlowRow) ProcessSourceConnection(DataProcessRow dataProcess, 
            TableObject tableDbObject, PipelineComponent component)
        {
            if (dataProcess == null || tableDbObject == null || component == null)
            {
                return (null, null);
            }

            // Marks the process as an SSIS data source before the flow rows are known; this type
            // stays set even if flow creation fails below.
            dataProcess.ParentObjectType = SharedObjectTypeEnum.ObjectType.SSISDataSource;

            // The database table feeds the component, so it becomes the inflow.
            var inFlowDataProcess = SSISComponentLineageHelper.CreateDataFlowRow(tableDbObject, FlowDirectionEnum.Direction.Inflow, dataProcess);
            var outFlowDataProcess = CreateOutFlowRow(dataProcess, component);

            // If either row is missing, neither is attached, so the process never carries only
            // half of the pair.
            if (inFlowDataProcess == null || outFlowDataProcess == null)
            {
                return (null, null);
            }

            dataProcess.InflowRows.Add(inFlowDataProcess);
            dataProcess.OutflowRows.Add(outFlowDataProcess);

            // Returned as (inflow, outflow), matching the (lookupFlow, processFlow) order at the
            // caller.
            return (inFlowDataProcess, outFlowDataProcess);
        }

        /// <summary>
        /// Processes destination connection for lineage.
        /// </summary>
        private (DataFlowRow, DataFlowRow) ProcessDestinationConnection(DataProcessRow dataProcess, 
            TableObject tableDbObject, PipelineComponent component)
        {
            if (dataProcess == null || tableDbObject == null || component == null)
            {
                return (null, null);
            }

            // Marks the process as an SSIS data destination; this type stays set even if flow
            // creation fails below.
            dataProcess.ParentObjectType = SharedObjectTypeEnum.ObjectType.SSISDataDestination;

            // For a destination the table receives the data, so it becomes the outflow and the
            // component row the inflow.
            var outFlowDataProcess = SSISComponentLineageHelper.CreateDataFlowRow(tableDbObject, FlowDirectionEnum.Direction.Outflow, dataProcess);
            var inFlowDataProcess = CreateInFlowRow(dataProcess, component);

            if (inFlowDataProcess == null || outFlowDataProcess == null)
            {
                return (null, null);
            }

            dataProcess.OutflowRows.Add(outFlowDataProcess);
            dataProcess.InflowRows.Add(inFlowDataProcess);

            // Returned as (outflow, inflow); the caller's reversed deconstruction turns this back
            // into inflow first.
            return (outFlowDataProcess, inFlowDataProcess);
        }

        /// <summary>
        /// Creates outflow row for a component.
        /// </summary>
        private DataFlowRow CreateOutFlowRow(DataProcessRow dataProcess, PipelineComponent component)
        {
            if (dataProcess == null || component == null || synchronizeParameters?.ImportDatabaseRow?.TableRows == null)
            {
                return null;
            }

            // The component's own row is found by exact name equality; if several rows share the
            // name, the first one wins, and no match yields null.
            ObjectRow? rowSource = synchronizeParameters.ImportDatabaseRow.TableRows.FirstOrDefault(row =>
                row.Name != null && row.Name == component.GetName());

            if (rowSource != null)
            {
                return SSISComponentLineageHelper.CreateDataFlowRowSource(rowSource, FlowDirectionEnum.Direction.Outflow, dataProcess);
            }

            return null;
        }

        /// <summary>
        /// Creates inflow row for a component.
        /// </summary>
        private DataFlowRow CreateInFlowRow(DataProcessRow dataProcess, PipelineComponent component)
        {
            if (dataProcess == null || component == null || synchronizeParameters?.ImportDatabaseRow?.TableRows == null)
            {
                return null;
            }

            // Same lookup as the outflow case, but the match is wrapped as a destination inflow
            // row.
            ObjectRow? rowDest = synchronizeParameters.ImportDatabaseRow.TableRows.FirstOrDefault(row =>
                row.Name != null && row.Name == component.GetName());

            if (rowDest != null)
            {
                return SSISComponentLineageHelper.CreateDataFlowRowDestination(rowDest, FlowDirectionEnum.Direction.Inflow, dataProcess);
            }

            return null;
        }

        /// <summary>
        /// Gets input column lineage for a component.
        /// </summary>
        private void GetInputComponentColumnLineage(PipelineComponent component, DataProcessRow dataProcess,
            List<ColumnObject> columns, DataFlowRow inFlow, DataFlowRow outFlow)
        {
            if (component?.ComponentInput == null || dataProcess == null || columns == null || inFlow == null || outFlow == null)
            {
                return;
            }

            // The stored SSIS columns are keyed by the import database row's id, so without it no
            // column lineage is produced.
            if (synchronizeParameters?.ImportDatabaseRow?.Id == null)
            {
                return;
            }

            using (Owned<IConcurrentUnitOfWork> unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create())
            {
                // SSIS column rows are fetched again for every call, from the import database
                // row's id rather than the constructor's DatabaseId.
                var columnsSSIS = unitOfWork.Value.Column.GetColumnsForLineageByDatabaseId(synchronizeParameters.ImportDatabaseRow.Id.Value);

                foreach (PipelineComponentInput componentInput in component.ComponentInput)
                {
                    if (componentInput.ExternalMetadataColumns?.ExternalMetadataColumn != null)
                    {
                        // Only external metadata columns are mapped; each is handled against all
                        // table columns of the same name.
                        foreach (ExternalMetadataColumn componentInputMetadataColumn in componentInput.ExternalMetadataColumns.ExternalMetadataColumn)
                        {
                            ProcessComponentInputColumns(componentInputMetadataColumn, dataProcess, columns, inFlow, outFlow, columnsSSIS, component.GetName());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Processes input columns for a component.
        /// </summary>
        private void ProcessComponentInputColumns(ExternalMetadataColumn componentInputColumn, DataProcessRow dataProcess,
            List<ColumnObject> columns, DataFlowRow inFlow, DataFlowRow outFlow, 
            IEnumerable<ColumnRowSummary> columnsSSIS, string componentName)
        {
            if (componentInputColumn?.Name == null || dataProcess == null || columns == null || inFlow == null || outFlow == null || 
                columnsSSIS == null || string.IsNullOrEmpty(componentName))
            {
                return;
            }

            // The match is exact and case-sensitive, so "CustomerID" does not match "CustomerId".
            var selectedColumns = columns.Where(dbColumn => dbColumn.Name != null && dbColumn.Name.Equals(componentInputColumn.Name));
            if (selectedColumns == null)
            {
                return;
            }

            // Duplicate table column names give one pass each, and each pass repeats the same SSIS
            // row lookup.
            foreach (var selectedColumn in selectedColumns)
            {
                // Each SSIS row matching this component and column name yields its own column
                // flow; for example, one matching table column and two SSIS rows give two lineage
                // columns.
                var componentColumnRows = SSISComponentLineageHelper.GetMatchingColumnRows(componentName, componentInputColumn.Name, columnsSSIS);

                // A null result only skips to the next table column.
                if (componentColumnRows == null) continue;
                {
                    foreach (var componentColumnRow in componentColumnRows)
                    {
                        var colDataProcess = SSISComponentLineageHelper.CreateInputDataLineageColumnsFlowRow(dataProcess, inFlow, outFlow, componentInputColumn.Name, selectedColumn, componentColumnRow.Id);
                        // Rows the helper could not build are dropped instead of being added as
                        // nulls.
                        if (colDataProcess != null)
                        {
                            dataProcess.Columns.Add(colDataProcess);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets output column lineage for a component.
        /// </summary>
        private void GetOutputComponentColumnLineage(PipelineComponent component, DataProcessRow dataProcess,
            List<ColumnObject> columns, DataFlowRow inFlow, DataFlowRow outFlow)
        {
            if (component?.ComponentOutput == null || dataProcess == null || columns == null || inFlow == null || outFlow == null)
            {
                return;
            }

            // As on the input side, the import database row's id is required to find the stored
            // SSIS columns.
            if (synchronizeParameters?.ImportDatabaseRow?.Id == null)
            {
                return;
            }

            using (Owned<IConcurrentUnitOfWork> unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create())
            {
                // Fetched separately from the input pass, so a component with both inputs and
                // outputs queries the column rows twice.
                var columnsSSIS = unitOfWork.Value.Column.GetColumnsForLineageByDatabaseId(synchronizeParameters.ImportDatabaseRow.Id.Value);

                foreach (PipelineComponentOutput componentOutput in component.ComponentOutput)
                {
                    if (componentOutput.ExternalMetadataColumns?.ExternalMetadataColumn != null)
                    {
                        foreach (ExternalMetadataColumn componentOutputMetadataColumn in componentOutput.ExternalMetadataColumns.ExternalMetadataColumn)
                        {
                            ProcessOutputComponentColumns(componentOutputMetadataColumn, dataProcess, columns, inFlow, outFlow, columnsSSIS, component.GetName());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Processes output columns for a component.
        /// </summary>
        private void ProcessOutputComponentColumns(ExternalMetadataColumn componentColumn, DataProcessRow dataProcess,
            List<ColumnObject> columns, DataFlowRow inFlow, DataFlowRow outFlow, 
            IEnumerable<ColumnRowSummary> columnsSSIS, string componentName)
        {
            if (componentColumn?.Name == null || dataProcess == null || columns == null || inFlow == null || outFlow == null || 
                columnsSSIS == null || string.IsNullOrEmpty(componentName))
            {
                return;
            }

            // Exact, case-sensitive name match against the table's columns, as on the input side.
            var selectedColumns = columns.Where(dbColumn => dbColumn.Name != null && dbColumn.Name.Equals(componentColumn.Name));
            if (selectedColumns == null)
            {
                return;
            }

            foreach (var selectedColumn in selectedColumns)
            {
                // A null result skips this table column; otherwise every matching SSIS row
                // produces an output column flow.
                var columnRows = SSISComponentLineageHelper.GetMatchingColumnRows(componentName, componentColumn.Name, columnsSSIS);
                if (columnRows != null)
                {
                    foreach (var columnRow in columnRows)
                    {
                        var colDataProcess = SSISComponentLineageHelper.CreateOutputDataLineageColumnsFlowRow(dataProcess, inFlow, outFlow, componentColumn.Name, selectedColumn, columnRow.Id);
                        if (colDataProcess != null)
                        {
                            dataProcess.Columns.Add(colDataProcess);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Processes connections for component lineage.
        /// </summary>
        private void ProcessComponentConnectionsForLineage(Task task, ObjectRow rowComponent, DataProcessRow dataProcess,
            PipelineComponent component, string schema, string table)
        {
            // A task whose Connections is null gets no flows for this component, even though the
            // process row is still added by the caller.
            if (task?.Connections == null || rowComponent == null || tables == null)
            {
                return;
            }

            // Both directions are tried; ProcessForComponentLineage acts only when the component's
            // kind matches the direction passed.
            ProcessForComponentLineage(ConnectionTypeEnum.SOURCE, rowComponent, dataProcess, component, schema, table);
            ProcessForComponentLineage(ConnectionTypeEnum.DESTINATION, rowComponent, dataProcess, component, schema, table);
        }

        /// <summary>
        /// Processes for component lineage.
        /// </summary>
        private void ProcessForComponentLineage(ConnectionTypeEnum connectionType, ObjectRow rowComponent, DataProcessRow dataProcess,
            PipelineComponent component, string schema, string table)
        {
            // Without a table name there is nothing to look up, so no flows are created.
            if (rowComponent == null || dataProcess == null || component == null || string.IsNullOrEmpty(table))
            {
                return;
            }

            var tablesForComponent = LinkedSourcesHelper.GetTablesForLinkedSourceId(rowComponent.LinkedSourceId);
            // The table or view is searched by name and schema among the linked source's tables;
            // this lookup runs once per direction.
            var tableObject = SSISHelper.FindTableOrView(tablesForComponent, table, schema);

            if (tableObject == null)
            {
                return;
            }

            // The early return means a component recognized as a source is never also handled as a
            // destination within the same call.
            if (SSISComponentLineageHelper.IsComponentSource(component) && connectionType == ConnectionTypeEnum.SOURCE)
            {
                ProcessComponentForColumnLineage(ConnectionTypeEnum.SOURCE, dataProcess, tableObject, component);
                return;
            }

            if (SSISComponentLineageHelper.IsComponentDestination(component) && connectionType == ConnectionTypeEnum.DESTINATION)
            {
                ProcessComponentForColumnLineage(ConnectionTypeEnum.DESTINATION, dataProcess, tableObject, component);
            }
        }
    }
}
