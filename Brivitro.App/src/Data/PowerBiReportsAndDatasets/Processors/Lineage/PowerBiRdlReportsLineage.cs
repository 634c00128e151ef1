/*
 * Builds lineage records that link RDL report datasets to the reports that use them. For each
 * report, it finds the report's object row by API id and each dataset's object row by external id.
 * Where both exist, it creates a process row with one inflow from the dataset and one outflow to
 * the report, then matches columns by name to add column-level flows. Reports run in parallel
 * unless configuration blocks it, so results are collected in a concurrent bag, and each column
 * lookup opens its own unit of work.
 */
using Autofac.Features.OwnedInstances;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.MetadataServer;
using static Brivitro.App.StaticData;
using Brivitro.App.Tools;
using Brivitro.Helpers.Threading;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Enums;
using Brivitro.MicrosoftModel.SSRSModel.Models.Reports;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using RdlDataSet = Brivitro.MicrosoftModel.SSRSModel.Models.Reports.DataSet;

namespace Brivitro.App.Data.PowerBiReportsAndDatasets.Processors.Lineage;

internal class PowerBiRdlReportsLineage
{
    private readonly IEnumerable<ObjectRow> reportsObjectRows;
    private readonly IEnumerable<ObjectRow> datasetsObjectRows;
    private readonly List<ReportContents> rdlReportsContents;
    private readonly ISynchronizeParameters synchronizeParameters;

    public PowerBiRdlReportsLineage(
        List<ReportContents> rdlReportsContents,
        IEnumerable<ObjectRow> reportsObjectRows,
        IEnumerable<ObjectRow> datasetsObjectRows, 
        ISynchronizeParameters synchronizeParameters)
    {
        this.rdlReportsContents = rdlReportsContents;
        this.reportsObjectRows = reportsObjectRows;
        this.datasetsObjectRows = datasetsObjectRows;
        this.synchronizeParameters = synchronizeParameters;
    }

    /// <summary>
    /// Returns the concurrent bag itself, so row order is not defined when reports run in parallel;
    /// after cancellation, rows already built are still returned and nothing is thrown.
    /// </summary>
    internal IEnumerable<DataProcessRow> GetRdlDatasetsToRdlReportsLineages(CancellationToken cancellationToken)
    {
        var dataProcessRows = new ConcurrentBag<DataProcessRow>();
        if (!ConfigHelper.BlockParallelDataLineageImport())
        {
            var parallelOptions = new ParallelOptions { MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism() };
            Parallel.ForEach(rdlReportsContents, parallelOptions, report =>
            {
                AddRdlReportProcess(report, dataProcessRows, cancellationToken);
            });
        }
        else
        {
            foreach (var report in rdlReportsContents)
            {
                AddRdlReportProcess(report, dataProcessRows, cancellationToken);
            }
        }
        return dataProcessRows;
    }

    private void AddRdlReportProcess(ReportContents report, ConcurrentBag<DataProcessRow> dataProcessRows, CancellationToken cancellationToken)
    {
        // Checked once per report, so a report already past this point still processes all of its
        // datasets.
        if (cancellationToken.IsCancellationRequested)
        {
            return;
        }

        // ExternalId is compared as a string, so the API id is converted first; Equals here is a
        // case-sensitive ordinal match.
        string cleanApiId = report.ApiId.ToString();

        // When no row matches, the dataset loop still runs but creates nothing, because the check
        // below needs both rows.
        ObjectRow reportObjectRow = reportsObjectRows.FirstOrDefault(r => r.ExternalId.Equals(cleanApiId));
        foreach (RdlDataSet dataset in report.DataSets)
        {
            ObjectRow dataSetRow = datasetsObjectRows.Where(r => r.ExternalId.Equals(dataset.MyExternalId)).FirstOrDefault();
            // Datasets with no matching object row are skipped silently; each matched dataset
            // yields its own process row, all attached to the same report row.
            if (reportObjectRow != null && dataSetRow != null)
            {
                var dataProcessRow = new DataProcessRow(new SynchronizationDataProcessObject(reportObjectRow, "Default process"))
                {
                    LineageSource = LineageSourceEnum.LineageSource.RdlReportRdlDataSet,
                };
                var inDataSetFlow = new DataFlowRow(dataProcessRow,
                            new SynchronizationDataFlowObject(dataSetRow, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)),
                            ManagingRowsEnum.ManagingRows.Import)
                {
                    // Flows copy the process's lineage source, so every row of this process
                    // carries the RDL report/dataset source.
                    LineageSource = dataProcessRow.LineageSource
                };
                dataProcessRow.InflowRows.Add(inDataSetFlow);

                var outReportRdlFlow = new DataFlowRow(dataProcessRow,
                            new SynchronizationDataFlowObject(reportObjectRow, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)),
                            ManagingRowsEnum.ManagingRows.Import)
                {
                    LineageSource = dataProcessRow.LineageSource
                };
                dataProcessRow.OutflowRows.Add(outReportRdlFlow);

                // Column rows reference both flow rows, so both flows must be built before this
                // call.
                var columnLineages = GetDataLineageColumnsFlows(reportObjectRow.ObjectId, dataSetRow.ObjectId, inDataSetFlow, outReportRdlFlow, dataProcessRow);
                dataProcessRow.Columns.AddRange(columnLineages);
                dataProcessRows.Add(dataProcessRow);

                // Progress advances by one for each process row created, not for each report.
                synchronizeParameters?.ImportProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.OtherPhase, 1);
            }
        }
    }

    private List<DataLineageColumnsFlowRow> GetDataLineageColumnsFlows(int reportId, int datasetId, DataFlowRow inDataFlow, DataFlowRow outDataFlow, DataProcessRow dataProcess)
    {
        var columnsLineage = new List<DataLineageColumnsFlowRow>();
        // A fresh unit of work per call keeps parallel threads from sharing one, and Owned
        // disposes it when the using block ends, including on the early return.
        using (Owned<IConcurrentUnitOfWork> uow = App.StaticData.ConcurrentUnitOfWorkFactory.Create())
        {
            List<ColumnObject> reportColumns = uow.Value.Column.GetDataByReport(reportId, true);
            List<ColumnObject> datasetColumns = uow.Value.Column.GetDataByTable(datasetId, true);
            // When a column list is null, the process keeps its table-level flows but gets no
            // column flows.
            if (reportColumns == null || datasetColumns == null || inDataFlow == null || outDataFlow == null || dataProcess == null)
            {
                return columnsLineage;
            }

            foreach (var reportColumn in reportColumns)
            {
                // Bracket-stripped name used as a fallback match; computed once per report column.
                string cleanReportColumnName = RemoveSquareBrackets(reportColumn.Name);
                foreach (var datasetColumn in datasetColumns)
                {
                    // Case-sensitive match on the raw or stripped name; for example, report column
                    // "Fields![Sales]" strips to "Sales" and matches dataset column "Sales".
                    // Duplicate dataset names give one row each.
                    if (reportColumn.Name.Equals(datasetColumn.Name) 
                        || cleanReportColumnName.Equals(datasetColumn.Name))
                    {
                        var dataLineageColumnsFlowRow = new DataLineageColumnsFlowRow(null)
                        {
                            RowState = ManagingRowsEnum.ManagingRows.Import,
                            InflowColumnName = datasetColumn.Name,
                            OutflowColumnName = reportColumn.Name,
                            ProcessRow = dataProcess,
                            InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                            OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                            Source = UserTypeEnum.UserType.System,
                            LineageSource = dataProcess.LineageSource,
                            InflowRow = inDataFlow,
                            OutflowRow = outDataFlow,
                            InflowColumnId = datasetColumn.ColumnId,
                            OutflowColumnId = reportColumn.ColumnId,
                        };
                        columnsLineage.Add(dataLineageColumnsFlowRow);
                    }
                }
            }
            return columnsLineage;
        }
    }
    
    /// <summary>
    /// Returns the text between the first bracket pair reached at the deepest nesting level; for
    /// example, "a[b[c]]" opens depth 2 at index 3 and closes it at 5, giving "c".
    /// </summary>
    private string RemoveSquareBrackets(string input)
    {
        int level = 0;
        int deepestLevel = 0;
        int? deepestStartIndex = null;
        int? deepestEndIndex = null;
        for (int i = 0; i < input.Length; i++)
        {
            if (input[i] == '[')
            {
                level++;
                if (level > deepestLevel)
                {
                    deepestLevel = level;
                    deepestStartIndex = i;
                    // Reaching a new depth clears the end index, so a closing bracket seen earlier
                    // cannot pair with this opening.
                    deepestEndIndex = null;
                }
            }
            else if (input[i] == ']')
            {
                if (level == deepestLevel)
                {
                    // Only a closing bracket at the deepest level records the end; for example, in
                    // "a[b[c]]" the bracket at index 6 closes depth 1 and is ignored.
                    deepestEndIndex = i;
                }
                level--;
            }
        }
        // With no brackets, or with the deepest opening left unclosed as in "[Sales", the input is
        // returned unchanged.
        if (deepestStartIndex != null && deepestEndIndex != null)
        {
            return input.Substring(deepestStartIndex.Value + 1, deepestEndIndex.Value - deepestStartIndex.Value - 1);
        }
        else
        {
            return input;
        }
    }
}
