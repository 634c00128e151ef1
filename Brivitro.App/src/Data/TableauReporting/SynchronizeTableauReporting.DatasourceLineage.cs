/*
 * Builds data lineage processes for a Tableau reporting import. One path links a system datasource
 * to a report through the datasource's parent published datasource. The other paths link datasets
 * to tables of their linked source, either by matching a table's schema and name or by parsing the
 * dataset's SQL definition. GetDatasourceToDatasetLineages groups datasets by linked source and
 * loads that source's tables and views once per source before running both dataset paths. The
 * hand-built processes each hold one inflow row, one outflow row and matched column pairs, all
 * marked DontManage and tagged with the process's lineage source. The code reads shared class
 * state: EmbeddedDatasourcesWithColumns, Tables, the column caches, SynchronizeParameters and
 * ProgressManager.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Helpers.LinkedSources;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Model.Enums;
using Brivitro.Model.Helpers;
using Brivitro.Shared.Enums;
using Parsers.Domain;

namespace Brivitro.App.Data.TableauReporting;

internal partial class SynchronizeTableauReporting : SynchronizeDatabaseQuery, ISynchronizeDatabase
{
    #region Data lineage

    /// <summary>
    /// Returns null when no system datasource has the given id, when it has no parent published
    /// datasource, or when that parent's id is not a key of datasetDict. Otherwise it adds flows
    /// and columns to the passed dataProcess and returns that same object, so callers see the
    /// changes either way.
    /// </summary>
    private DataProcessRow GetDatasourceToReportLineageFromSystemDatasources(
        ObjectRow report,
        TableauConnector.Models.Sheet sheet,
        DataProcessRow dataProcess,
        string datasourceExternalId,
        Dictionary<string, ObjectRow> datasetDict)
    {
        TableauConnector.Models.Datasource? systemDatasource = EmbeddedDatasourcesWithColumns
            .FirstOrDefault(x => x.IsSystemDatasource && x.Id == datasourceExternalId);
        var parentDatasource = systemDatasource
            ?.ParentPublishedDatasourcesConnection
            ?.Nodes
            ?.FirstOrDefault();
        // Only the first parent published datasource node is used; any further parents are
        // ignored.
        if (systemDatasource is null || parentDatasource is null || !datasetDict.TryGetValue(parentDatasource.Id, out var dataset))
        {
            return null;
        }

        // The dataset found for the parent datasource is the inflow side, and the report becomes
        // the outflow side below.
        var inflowRow = new DataFlowRow(dataProcess,
            new SynchronizationDataFlowObject(dataset,
                FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)),
            ManagingRowsEnum.ManagingRows.DontManage)
        {
            LineageSource = dataProcess.LineageSource
        };
        dataProcess.InflowRows.Add(inflowRow);

        DataFlowRow? outflowRow = null;
        if (dataProcess.InflowRows.Any())
        {
            outflowRow = new DataFlowRow(dataProcess,
                new SynchronizationDataFlowObject(report,
                    FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)),
                ManagingRowsEnum.ManagingRows.DontManage)
            {
                LineageSource = dataProcess.LineageSource
            };
            dataProcess.OutflowRows.Add(outflowRow);
        }

        List<ColumnObject> datasetColumns = GetColumnsFromCache(dataset.ObjectId);
        List<ColumnObject> reportColumns = GetReportColumnsFromCache(report.ObjectId);

        // Only sheet field instances that belong to this datasource take part in column matching.
        foreach (var column in sheet.SheetFieldInstancesConnection.Nodes.Where(x => x.Datasource?.Id == datasourceExternalId))
        {
            // The dataset column is found by name: a system datasource field whose id equals the
            // sheet field's id supplies the name. For example, sheet field id "f1" and system
            // field {Id "f1", Name "Sales"} select the dataset column named "Sales".
            ColumnObject? columnFromTable = datasetColumns
                .Where(x => systemDatasource.FieldsConnection.Nodes.Any(y => y.Id == column.Id && y.Name == x.Name))
                .FirstOrDefault(); 
            // The report column is matched directly by its ExternalId against the sheet field's
            // id.
            ColumnObject? columnFromReport = reportColumns
                .Where(x => x.ExternalId == column.Id)
                .FirstOrDefault(); 
            
            // A field with no match on either side is skipped, so the process can come back with
            // flows but no column pairs.
            if (columnFromTable is not null && columnFromReport is not null)
            {
                var columnRow = new DataLineageColumnsFlowRow
                {
                    RowState = ManagingRowsEnum.ManagingRows.DontManage,
                    InflowColumnName = columnFromTable.Name,
                    OutflowColumnName = columnFromReport.Name,
                    InflowRow = inflowRow,
                    OutflowRow = outflowRow,
                    InflowColumnId = columnFromTable.ColumnId,
                    OutflowColumnId = columnFromReport.ColumnId,
                    ProcessRow = dataProcess,
                    Source = UserTypeEnum.UserType.Human,
                    LineageSource = dataProcess.LineageSource,
                    InflowColumnType =
                        SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.ReportColumn),
                    OutflowColumnType =
                        SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.ReportColumn)
                };
                dataProcess.Columns.Add(columnRow);
            }
        }

        return dataProcess;
    }

    /// <summary>
    /// Returns an empty sequence for null datasets; otherwise it returns the name-matched and
    /// SQL-parsed processes of all linked sources, in linked-source order.
    /// </summary>
    private IEnumerable<DataProcessRow> GetDatasourceToDatasetLineages(IEnumerable<ObjectRow>? datasets,
        CancellationToken cancellationToken)
    {
        if (datasets is null)
        {
            return Array.Empty<DataProcessRow>();
        }

        // Distinct ids make sure each linked source's tables are fetched only once, however many
        // datasets share it.
        var linkedSourceIds = datasets.Where(x => x.LinkedSourceId.HasValue)
            .Select(x => x.LinkedSourceId.Value)
            .Distinct()
            .ToList();
        var lineages = new List<DataProcessRow>();
        foreach (var linkedSourceId in linkedSourceIds)
        {
            // On cancellation the loop stops and the processes gathered so far are still returned.
            if (cancellationToken.IsCancellationRequested)
            {
                break;
            }

            List<TableObject>? tablesAndView = LinkedSourcesHelper.GetTablesForLinkedSourceId(linkedSourceId);
            // A linked source with no tables or views yields no lineage at all, not even from SQL
            // parsing.
            if (!tablesAndView.IsNullOrEmpty())
            {
                var datasetsForLinkedSource = datasets.Where(x => x.LinkedSourceId == linkedSourceId).ToList();
                lineages.AddRange(DocumentationToTableLineage(datasetsForLinkedSource, tablesAndView));
                // Only datasets with a non-empty Definition go to the parser. These datasets were
                // also sent through the name match above, so one dataset can get two processes.
                var datasetsForLinkedSourceWithSQL = datasetsForLinkedSource.Where(x => !string.IsNullOrEmpty(x.Definition)).ToList();
                if (datasetsForLinkedSourceWithSQL.Any())
                {
                    lineages.AddRange(DocumentationToTableLineageFromParsing(datasetsForLinkedSourceWithSQL, linkedSourceId, cancellationToken));
                }
            }
        }

        return lineages;
    }

    /// <summary>
    /// Datasets are handled one after another; progress advances by one for each process produced,
    /// not for each dataset.
    /// </summary>
    private List<DataProcessRow> DocumentationToTableLineage(IEnumerable<ObjectRow> datasets,
        List<TableObject> tablesAndView)
    {
        var processQueue = new ConcurrentBag<DataProcessRow>();

        foreach (ObjectRow dataset in datasets)
        {
            DataProcessRow process = AddDocumentationToTableDatasetProcess(dataset, tablesAndView);
            if (process is not null)
            {
                processQueue.Add(process);
                ProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.DataLineage, 1);
            }
        }

        return processQueue.ToList();
    }

    /// <summary>
    /// Returns null when the dataset is null, when no Tables entry has the dataset's ExternalId
    /// (compared case-insensitively), or when no linked-source table matches that entry's schema
    /// and name.
    /// </summary>
    private DataProcessRow AddDocumentationToTableDatasetProcess(ObjectRow dataset, List<TableObject> tablesAndView)
    {
        if (dataset is null)
        {
            return null;
        }

        var table = Tables.FirstOrDefault(x => string.Equals(dataset.ExternalId, x.Id, StringComparison.InvariantCultureIgnoreCase));
        if (table is null)
        {
            return null;
        }

        // ConnectionPredicate builds the schema and name test, and the first linked-source table
        // that passes it is used.
        Func<TableObject, bool> predicate = DataFlowHelpersShared.ConnectionPredicate(table.Schema, table.Name);
        TableObject? tableMatchedWithCustomSql = tablesAndView.Where(predicate).FirstOrDefault();

        if (tableMatchedWithCustomSql is null)
        {
            return null;
        }


        var process = new SynchronizationDataProcessObject(dataset, "Default process");
        // The inflow object is loaded from the store by the matched table's id, not taken from the
        // cached TableObject.
        var tableObject = App.StaticData.UnitOfWork.Table.GetDataById(tableMatchedWithCustomSql.Id);
        var processRow = new DataProcessRow(process)
        {
            LineageSource = LineageSourceEnum.LineageSource.TableauReporting
        };

        var inflowRow = new DataFlowRow(processRow,
            new SynchronizationDataFlowObject(tableObject,
                FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)), ManagingRowsEnum.ManagingRows.DontManage)
        {
            LineageSource = processRow.LineageSource
        };
        var outflowRow = new DataFlowRow(processRow, new SynchronizationDataFlowObject(dataset, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)), ManagingRowsEnum.ManagingRows.DontManage)
        {
            LineageSource = processRow.LineageSource
        };
        processRow.InflowRows.Add(inflowRow);
        processRow.OutflowRows.Add(outflowRow);

        var columnsInOfMatchedTable = GetColumnsFromCache(tableMatchedWithCustomSql.Id);
        var columnsInOfReport = GetColumnsFromCache(dataset.ObjectId);
        var columnLineages = new List<DataLineageColumnsFlowRow>();
        // Columns are paired by exact, case-sensitive name, and a duplicate name takes the first
        // report column. For example, table columns "Id" and "Name" with dataset columns "Name"
        // and "Total" give one pair, Name to Name.
        foreach (var columnIn in columnsInOfMatchedTable)
        {
            var columnInReport = columnsInOfReport.FirstOrDefault(x => x.Name == columnIn.Name);
            if (columnInReport is not null)
            {
                var columnRow = new DataLineageColumnsFlowRow
                {
                    RowState = ManagingRowsEnum.ManagingRows.DontManage,
                    InflowColumnName = columnIn.Name,
                    OutflowColumnName = columnInReport.Name,
                    InflowRow = inflowRow,
                    OutflowRow = outflowRow,
                    InflowColumnId = columnIn.ColumnId,
                    OutflowColumnId = columnInReport.ColumnId,
                    ProcessRow = processRow,
                    Source = UserTypeEnum.UserType.Human,
                    LineageSource = processRow.LineageSource,
                    InflowColumnType =
                        SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                    OutflowColumnType =
                        SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.ReportColumn)
                };
                columnLineages.Add(columnRow);
            }
        }

        processRow.Columns.AddRange(columnLineages);
        return processRow;
    }
    
    /// <summary>
    /// Parses the SQL definitions of datasets into processes with DataFlowGenerator; a missing
    /// linked source gives an empty list.
    /// </summary>
    private List<DataProcessRow> DocumentationToTableLineageFromParsing(
        IEnumerable<ObjectRow> datasets, int linkedSourceId, CancellationToken cancellationToken)
    {
        var database = App.StaticData.UnitOfWork.LinkedSources.GetLinkedSource(linkedSourceId);
        if (database is null)
        {
            return new List<DataProcessRow>();
        }

        // The generator's database is the import database, while the linked source's database is
        // passed as its only external documentation.
        DatabaseRow databaseRow =
            new(App.StaticData.UnitOfWork.Database.GetDataById(SynchronizeParameters.ImportDatabaseRow.IdValue),
                null);
        List<DocumentationObject> documentationConnections = new()
        {
            App.StaticData.UnitOfWork.Database.GetDataById(database.DatabaseId)
        };
        (string defaultSchemaName, _) = DataFlowHelper.GetDefaultSchema(databaseRow);
        // Columns for lineage resolution come from the import database, loaded once for all
        // datasets.
        List<ColumnRowSummary> columns =
            App.StaticData.UnitOfWork.Column.GetColumnsForLineageByDatabaseId(SynchronizeParameters.ImportDatabaseRow
                .IdValue).ToList();
        var dataFlowGenerator =
            new DataFlowGenerator("SQL Process", columns, defaultSchemaName, databaseRow,
                externalDocumentations: documentationConnections);
        // The import database's dialect is passed to ShouldObjectBeParsed, together with the
        // FullImport flag, to decide whether each dataset is parsed.
        string sqlDialect = App.StaticData.UnitOfWork.Database.GetDatabaseSqlDialect(databaseRow.IdValue);

        List<DataProcessRow> result = new();
        foreach (ObjectRow dataset in datasets)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                break;
            }

            if (ShouldObjectBeParsed(dataset, sqlDialect, SynchronizeParameters.FullImport))
            {
                // Only Tables entries that implement ITableWithDatabase and have a Database, with
                // an id equal to the dataset's ExternalId, can supply a connection type.
                var table = Tables.OfType<TableauConnector.Models.ITableWithDatabase>().FirstOrDefault(x => x.Database != null && string.Equals(dataset.ExternalId, x.Id, StringComparison.InvariantCultureIgnoreCase));
                if (table is not null)
                {
                    // The parser language comes from the table's connection type; when
                    // GetCustomSQLDialect gives no language, the dataset is skipped.
                    SqlLanguage? sqlLanguage = GetCustomSQLDialect(table.Database.ConnectionType);
                    if (sqlLanguage is not null)
                    {
                        // Each dataset is parsed alone, and every process in the generator's
                        // result is added.
                        result.AddRange(dataFlowGenerator.Generate(new List<ObjectRow> { dataset }, sqlLanguage.Value, cancellationToken, ProgressManager).GetAllProcesses());
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Calls AddDatasetFlowsProcess for every dataset, passing the shared bag and the full dataset
    /// sequence, then returns the bag itself, whose enumeration order is not guaranteed.
    /// </summary>
    private IEnumerable<DataProcessRow> GetFlowsLineages(IEnumerable<ObjectRow> datasets)
    {
        var flowQueue = new ConcurrentBag<DataProcessRow>();

        foreach (ObjectRow dataset in datasets)
        {
            AddDatasetFlowsProcess(dataset, flowQueue, datasets);
        }

        return flowQueue;
    }

    #endregion
}
