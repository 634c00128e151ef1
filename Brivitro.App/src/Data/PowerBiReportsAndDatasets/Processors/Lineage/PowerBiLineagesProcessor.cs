/*
 * Builds the complete set of Power BI lineage process rows for one synchronization by running five
 * separate lineage builders over the selections held in the synchronize parameters, then
 * concatenating what they return. The builders run in a fixed order: data sources to datasets,
 * data sources to paginated-report datasets, datasets to reports, paginated-report datasets to
 * paginated reports, and dataflows to datasets. Selections are read once through PowerBiHelper and
 * passed to whichever builders need them. After the rows are collected, the two static error lists
 * are turned into a single error message box for the user.
 */
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.PowerBi;
using Brivitro.App.Data.PowerBiReportsAndDatasets.Helpers;
using Brivitro.App.Extensions;
using Brivitro.App.Helpers.LinkedSources;
using static Brivitro.App.StaticData;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.DataProcessing;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Log.Error;
using Brivitro.Model.Data;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Tables;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Enums;
using Brivitro.MicrosoftModel.SSRSModel.Models.Reports;
using Brivitro.Shared.Enums;
using Microsoft.PowerBI.Api.Models;
using Parsers;
using Parsers.Domain.Statements;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Parsers.Domain;

namespace Brivitro.App.Data.PowerBiReportsAndDatasets.Processors.Lineage;
/// <summary>
/// Collects the inputs gathered during a Power BI synchronization and exposes one entry point,
/// GetDataLineage, that returns every lineage row the builders produce.
/// </summary>
public class PowerBiLineagesProcessor
{
    private readonly SynchronizePowerBi synchronizePowerBi;
    private readonly ISynchronizeParameters synchronizeParameters;
    /// <summary>
    /// Dataflows loaded for the workspace; PowerBiHelper uses them to work out which datasets,
    /// tables and dataflows are selected.
    /// </summary>
    private readonly List<Dataflow> dataflows;
    private readonly List<Report> reports;
    /// <summary>
    /// Parsed contents of paginated reports, shared by the two builders for paginated-report
    /// datasets and paginated reports.
    /// </summary>
    private readonly List<ReportContents> rdlReportsContents;
    /// <summary>
    /// Dataset object rows keyed by their external id, handed to the dataset lineage builder for
    /// lookups.
    /// </summary>
    private readonly Dictionary<string, ObjectRow> datasetRowsByExternalId;
    /// <summary>
    /// Token kept from construction and passed into the dataset lineage builder's constructor,
    /// separately from the token given to GetDataLineage.
    /// </summary>
    private readonly CancellationToken cancellationToken;

    public PowerBiLineagesProcessor(
        SynchronizePowerBi synchronizePowerBi,
        ISynchronizeParameters synchronizeParameters,
        List<Dataflow> Dataflows,
        List<Report> Reports,
        List<ReportContents> rdlReportsContents,
        Dictionary<string, ObjectRow> datasetRowsByExternalId,
        CancellationToken cancellationToken)
    {
        this.synchronizePowerBi = synchronizePowerBi;
        this.synchronizeParameters = synchronizeParameters;
        dataflows = Dataflows;
        reports = Reports;
        this.rdlReportsContents = rdlReportsContents;
        this.datasetRowsByExternalId = datasetRowsByExternalId;
        this.cancellationToken = cancellationToken;
    }

    /// <summary>
    /// Report and dataset names whose lineage failed; they are static and shared by all instances,
    /// and this class only reads them when building the error message.
    /// </summary>
    public static readonly List<string> reportsWithLineageErrors = new();
    public static readonly List<string> datasetsWithLineageErrors = new();

    /// <summary>
    /// Returns an empty list when neither reports nor datasets are selected; otherwise returns the
    /// concatenated output of all builders and may show an error dialog over owner before
    /// returning.
    /// </summary>
    public List<DataProcessRow> GetDataLineage(CancellationToken cancellationToken, System.Windows.Forms.Form owner = null)
    {
        List<DataProcessRow> dataProcessRows = new List<DataProcessRow>();

        // Each selection helper reads a different slice of the synchronize parameters; the
        // dataset, table and dataflow helpers also take the dataflows list.
        var selectedReportsObjectRows = PowerBiHelper.GetReportsFromSynchronizeParametersForLineage(synchronizeParameters);
        var selectedDatasetsObjectRows = PowerBiHelper.GetDatasetsFromSynchronizeParametersForLineage(synchronizeParameters, dataflows);
        var selectedDatasetsTablesObjectRows = PowerBiHelper.GetDatasetTablesFromSynchronizeParametersForLineage(synchronizeParameters, dataflows);
        var selectedDatasetsForReportLineageObjectRows = PowerBiHelper.GetDatasetsFromSynchronizeParametersForReportLineage(synchronizeParameters, dataflows);
        var selectedDataflowsObjectRows = PowerBiHelper.GetDataflowsFromSynchronizeParametersForLineage(synchronizeParameters, dataflows);

        var selectedDatasetsAndDataflowsObjectRows = PowerBiHelper.GetDatasetsAndDataflowsFromSynchronizeParametersForLineage(synchronizeParameters);


        // Only the report and dataset selections are checked, so a run with just dataflows
        // selected still stops here when both of those are null.
        if (selectedReportsObjectRows == null && selectedDatasetsObjectRows == null)
        {
            return dataProcessRows;
        }


        PowerBiDatasetsLineage datasetsLineage = new(synchronizePowerBi,
                                                     selectedDatasetsObjectRows,
                                                     selectedDatasetsTablesObjectRows,
                                                     selectedDataflowsObjectRows,
                                                     selectedDatasetsAndDataflowsObjectRows,
                                                     synchronizeParameters,
                                                     datasetRowsByExternalId,
                                                     this.cancellationToken);
        var dataSourcesToDatasetsLineages = datasetsLineage.GetDataSourcesToDatasetsLineages(cancellationToken);

        // Paginated-report datasets are matched against the same dataset selection used for the
        // regular dataset lineage.
        PowerBiRdlDatasetsLineage rdlDatasetsLineage = new(rdlReportsContents,
                                                          selectedDatasetsObjectRows,
                                                          synchronizeParameters);
        var dataSourcesToRdlDatasetsLineages = rdlDatasetsLineage.GetDataSourcesToRdlDatasetsLineages(cancellationToken);



        // Report lineage uses its own dataset selection, separate from the one used for
        // data-source-to-dataset lineage.
        PowerBiReportsLineage powerBiReportsLineage = new(reports,
                                                          selectedReportsObjectRows,
                                                          selectedDatasetsForReportLineageObjectRows,
                                                          synchronizePowerBi,
                                                          synchronizeParameters);

        var datasetToReportsLineages = powerBiReportsLineage.GetDatasetToReportLineages(cancellationToken);


        PowerBiRdlReportsLineage rdlReportsLineage = new(rdlReportsContents,
                                                          selectedReportsObjectRows,
                                                          selectedDatasetsForReportLineageObjectRows,
                                                          synchronizeParameters);

        var rdlDatasetsToRdlReportsLineages = rdlReportsLineage.GetRdlDatasetsToRdlReportsLineages(cancellationToken);


        PowerBiDataflowsToDatasetsLineage dataflowsToDatasetsLineage = new(synchronizePowerBi,
                                                                           selectedDatasetsObjectRows,
                                                                           selectedDataflowsObjectRows,
                                                                           selectedDatasetsAndDataflowsObjectRows,
                                                                           synchronizeParameters
                                                                           );
        var dataflowsToDatasetsLineages = dataflowsToDatasetsLineage.GetDataflowsToDatasetsLineages(cancellationToken);

        // Any builder may return null, so each result is appended only when present; rows end up
        // grouped by builder, with dataset-to-report rows first.
        if (datasetToReportsLineages != null)
        {
            dataProcessRows.AddRange(datasetToReportsLineages);
        }
        if (dataSourcesToDatasetsLineages != null)
        {
            dataProcessRows.AddRange(dataSourcesToDatasetsLineages);
        }
        if (dataSourcesToRdlDatasetsLineages != null)
        {
            dataProcessRows.AddRange(dataSourcesToRdlDatasetsLineages);
        }
        if (rdlDatasetsToRdlReportsLineages != null)
        {
            dataProcessRows.AddRange(rdlDatasetsToRdlReportsLineages);
        }
        if (dataflowsToDatasetsLineages != null)
        {
            dataProcessRows.AddRange(dataflowsToDatasetsLineages);
        }

        // Runs after every builder has finished, so the error lists cover the whole run before
        // anything is shown.
        ProcessDataLineageExceptions(owner);
        return dataProcessRows;
    }

    /// <summary>
    /// Shows nothing when both error lists are empty; otherwise shows one error box built from
    /// whichever lists have entries.
    /// </summary>
    private static void ProcessDataLineageExceptions(System.Windows.Forms.Form? owner = null)
    {
        string reportMessage = string.Empty;
        string datasetMessage = string.Empty;

        // Each non-empty list becomes a heading followed by one name per line and a blank line, so
        // the report and dataset sections can be joined directly.
        if (reportsWithLineageErrors.Any())
        {
            reportMessage = $"Lineage could not be imported for following reports:{Environment.NewLine}{string.Join(Environment.NewLine, reportsWithLineageErrors)}{Environment.NewLine}{Environment.NewLine}";
        }

        if (datasetsWithLineageErrors.Any())
        {
            datasetMessage = $"Lineage could not be imported for following datasets:{Environment.NewLine}{string.Join(Environment.NewLine, datasetsWithLineageErrors)}{Environment.NewLine}{Environment.NewLine}";
        }

        if (!string.IsNullOrEmpty(reportMessage) || !string.IsNullOrEmpty(datasetMessage))
        {
            string finalMessage;
            // With logging enabled, the buffer is flushed so the log file is complete before its
            // path is shown; in that case the message shows the path in place of the report and
            // dataset names.
            if (ErrorLog.IsLogEnabled)
            {
                ErrorLog.FlushBuffer();
                finalMessage = $"Lineage could not be imported. Detailed logs available at:" +
                                        $"{Environment.NewLine}<href={ErrorLog.ErrorLogFilePath}>{ErrorLog.ErrorLogFilePath}</href>" +
                                        $"{Environment.NewLine}Please <href=mailto:support@vendor.example>send a copy</href> of the log file to the Brivitro support.";
            }
            else
            {
                // Without a log file, the report and dataset name lists themselves form the body
                // of the message.
                finalMessage = reportMessage
                                        + datasetMessage
                                        + Environment.NewLine
                                        + Environment.NewLine
                                        + "Please <href=mailto:support@vendor.example>contact us</href>.";
            }

            // The message includes href tags, which this message box helper is given to render;
            // owner sets the parent window.
            GeneralMessageBoxesHandling.Show(finalMessage,
                                                "Power Bi import issue",
                                                System.Windows.Forms.MessageBoxButtons.OK,
                                                System.Windows.Forms.MessageBoxIcon.Error,
                                                owner: owner);
        }
    }
}
