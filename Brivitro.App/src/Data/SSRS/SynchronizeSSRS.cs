/*
 * Reads the content of an SSRS report server and turns it into documentation rows, lineage
 * processes and linked sources for the import pipeline. The server model is fetched once, on first
 * use, and cached. Every later stage reads that same snapshot: object listing, column extraction,
 * linked-source resolution and lineage building. Objects come from paginated reports, Power BI
 * reports, and shared and embedded datasets. Columns come from report items, dataset fields and
 * Power BI pages, visuals and field queries. Lineage runs in two phases, data-source tables to
 * datasets and then datasets to reports. The first phase depends on the LinkedSourceId that
 * GetLinkedSourcesForObjects writes onto dataset rows. Per-database and per-table lookups are
 * cached on the instance, so repeated datasets hit the unit of work once.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Helpers.DataLineage;
using Brivitro.App.Helpers.LinkedSources;
using Brivitro.App.Tools;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Helpers.Extensions;
using Brivitro.Helpers.Threading;
using Brivitro.Import;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Models = Brivitro.Import.Models;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.QueryCommands;
using Brivitro.Import.Tools;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Tables;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Model.Enums;
using Brivitro.MicrosoftModel.PowerBiModel.Models;
using Brivitro.MicrosoftModel.SSRSModel.Models;
using Brivitro.MicrosoftModel.SSRSModel.Models.CatalogItems;
using Brivitro.MicrosoftModel.SSRSModel.Models.DataSets;
using Brivitro.MicrosoftModel.SSRSModel.Models.Reports;
using Brivitro.PowerBiConnector;
using Brivitro.Shared.Enums;
using Brivitro.SSRSConnector;
using Parsers;
using Parsers.Domain.Statements;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.Data.MetadataServer;
using DataProcess = Brivitro.Shared.Enums.UserTypeEnum;
using Query = Parsers.Domain.Statements.Query;

namespace Brivitro.App.Data.SSRS;

/// <summary>
/// SSRS implementation of the database synchronization contract. Stages that have no SSRS
/// counterpart return empty successful results.
/// </summary>
public class SynchronizeSSRS : SynchronizeDatabaseQuery, ISynchronizeDatabase
{
    #region Private fields

    /// <summary>
    /// Backing field for SSRSModel. It stays null until the first successful load, so a failed load
    /// is retried on the next access.
    /// </summary>
    private SSRSModel ssrsModel;

    /// <summary>
    /// Direction labels given to SynchronizationDataFlowObject when AddReportProcess links a
    /// dataset (IN) to a report (OUT).
    /// </summary>
    private const string IN_DIRECTION = "IN";
    private const string OUT_DIRECTION = "OUT";
    /// <summary>
    /// Shown with the names the server model lists as not downloaded. The companion message below
    /// covers items whose content was fetched but could not be processed.
    /// </summary>
    private const string MESSAGE_LACK_OF_PERMISSIONS = "The following reports and datasets will not be imported due to insufficient permissions. To import them, the user or group you are logging in as to SSRS must have at least the Browser and Content Manager SSRS roles on the report or dataset, or the parent object from which permission inheritance is derived.";
    private const string MESSAGE_XML_EXCEPTION = "The content for the following reports and datasets could not be retrieved successfully due to errors in the file content. It is possible that the XML may have syntax errors or other inconsistencies that prevented correct processing. Please review the XML files for any issues and ensure they are correctly formatted according to the required standards.";

    #endregion

    #region Properties

    /// <summary>
    /// Lazily loads the server model and keeps it for the lifetime of this instance. Every stage
    /// therefore works on one consistent snapshot. It returns null only when the connection does
    /// not yield a WcfApiClient, and callers treat that as failure.
    /// </summary>
    private SSRSModel SSRSModel
    {
        get
        {
            if (ssrsModel == null)
            {
                // A pattern match that fails, whether from null or from another client type,
                // leaves ssrsModel null and returns null.
                if (CommandsWithTimeout.SSRS(SynchronizeParameters.Connection) is not WcfApiClient api)
                    return null;

                // Blocks on the task synchronously. A failing task surfaces as an
                // AggregateException from Result, which the public stages catch and pass to
                // ExceptionHandler.
                ssrsModel = api.GetSSRSModel(true).Result;
            }

            return ssrsModel;
        }
    }

    /// <summary>
    /// Exposes the SSRS-specific command set created in the constructor.
    /// </summary>
    public override SynchronizeSSRSQueryCommands Commands => commands;

    #endregion

    /// <summary>
    /// Procedures per documented database id, filled by GetDataSetLineageForStoredProcedure. An
    /// empty list is stored for a database with no procedures, so that database is not queried
    /// again.
    /// </summary>
    private readonly Dictionary<int, List<Brivitro.Model.Data.Common.Objects.BaseDataObject>> procedureCache = new();

    /// <summary>
    /// Columns of a source table keyed by table id, reused when several datasets read the same
    /// table.
    /// </summary>
    private readonly Dictionary<int, List<ColumnObject>> tableSourceColumnsCache = new();

    /// <summary>
    /// Table objects per database id, used by GetDataSourceTable to resolve parsed table names to
    /// stored tables.
    /// </summary>
    private readonly Dictionary<int, List<TableByDatabaseIdObject>> datasourceObjectsCache = new();

    private readonly SynchronizeSSRSQueryCommands commands;

    public SynchronizeSSRS(App.Classes.Synchronize.SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
    {
        commands = new SynchronizeSSRSQueryCommands(synchronizeParameters);
    }

    /// <summary>
    /// Makes CountObjects run its reads only once per instance, even though it is called once per
    /// query.
    /// </summary>
    private bool CountObjectsExecuted { get; set; }

    /// <summary>
    /// Ignores the query and reads the Report and Dataset counts together on the first call. Later
    /// calls return true at once without reading again.
    /// </summary>
    public override bool CountObjects(ImportQuery query)
    {
        if (CountObjectsExecuted)
            return true;

        base.ReadCount(SharedObjectTypeEnum.ObjectType.Report);
        base.ReadCount(SharedObjectTypeEnum.ObjectType.Dataset);
        
        CountObjectsExecuted = true;

        return true;
    }

    /// <summary>
    /// Builds one synchronization object per report or dataset for the requested object type. Any
    /// other type produces a successful empty list. Each item is checked against the user filter
    /// before cancellation is checked. A cancellation or exception discards everything collected so
    /// far and returns a failed result.
    /// </summary>
    public override ObjectsSynchronizationResult GetObjects(ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
    {
        var objects = new List<ObjectSynchronizationObject>();
        try
        {
            // Reading the property triggers the lazy server load. A null result means no usable
            // client, and the stage fails instead of throwing.
            if (SSRSModel == null)
                return new ObjectsSynchronizationResult(false);

            switch (query.ObjectType)
            {
                case FilterObjectTypeEnum.FilterObjectType.Report:
                    foreach (var report in SSRSModel.Reports)
                    {
                        // Paginated reports have no schema, so filtering uses an empty schema and
                        // the report name.
                        if (SynchronizeParameters.IsObjectFilteredOut(string.Empty,
                                report.Name,
                                query.ObjectType))
                        {
                            continue;
                        }
                        if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                            return new ObjectsSynchronizationResult(false);

                        ObjectSynchronizationSSRSObject synchronizationReport = new ObjectSynchronizationSSRSObject(report, GetCustomFieldsData(), SynchronizeParameters.DatabaseName);
                        objects.Add(synchronizationReport);
                    }
                    var reportsWithoutPages = 0;
                    // Power BI reports are filtered by Title rather than Name and are added to the
                    // same object list as paginated reports.
                    foreach (var report in SSRSModel.ReportsPowerBI)
                    {
                        if (SynchronizeParameters.IsObjectFilteredOut(string.Empty,
                                report.Title,
                                query.ObjectType))
                        {
                            continue;
                        }

                        // A Power BI report without pages is counted and skipped, so it never
                        // becomes an object row.
                        if (report.Pages == null)
                        {
                            reportsWithoutPages++;
                            continue;
                        }

                        if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                            return new ObjectsSynchronizationResult(false);

                        ObjectSynchronizationSSRSObject synchronizationReport = new ObjectSynchronizationSSRSObject(report, GetCustomFieldsData(), SynchronizeParameters.DatabaseName);
                        objects.Add(synchronizationReport);
                    }
                    
                    // Reports all skipped items in a single box; for example, 3 skipped reports
                    // give the text "There are 3 Power BI reports that have not been imported."
                    if (reportsWithoutPages > 0)
                    {
                        ExceptionHandler.ShowMessageBox($"There are {reportsWithoutPages} Power BI reports that have not been imported. " +
                            $"Please check if you have provided the correct path to the Web Portal URL.",
                                                        "Information",
                                                        Shared.Enums.DailogEnums.MessageBoxButtonsEnum.MessageBoxButtons.Ok,
                                                        Shared.Enums.DailogEnums.MessageBoxIconEnum.MessageBoxIcon.Information);
                    }

                    break;
                case FilterObjectTypeEnum.FilterObjectType.Dataset:
                    // Shared datasets are filtered by their schema as well as their name, unlike
                    // reports.
                    foreach (var sharedDataSet in SSRSModel.SharedDataSets)
                    {
                        if (SynchronizeParameters.IsObjectFilteredOut(sharedDataSet.Schema,
                                sharedDataSet.Name,
                                query.ObjectType))
                        {
                            continue;
                        }
                        if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                            return new ObjectsSynchronizationResult(false);

                        ObjectSynchronizationSSRSObject synchronizationReport = new ObjectSynchronizationSSRSObject(sharedDataSet, GetCustomFieldsData(), SynchronizeParameters.DatabaseName);
                        objects.Add(synchronizationReport);
                    }

                    // Embedded datasets are added after shared ones into the same list, using the
                    // same filtering and cancellation rules.
                    foreach (var reportDataSet in SSRSModel.EmbeddedDataSets)
                    {
                        if (SynchronizeParameters.IsObjectFilteredOut(reportDataSet.Schema,
                                reportDataSet.Name,
                                query.ObjectType))
                        {
                            continue;
                        }
                        if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                            return new ObjectsSynchronizationResult(false);

                        ObjectSynchronizationSSRSObject synchronizationReport = new ObjectSynchronizationSSRSObject(reportDataSet, GetCustomFieldsData(), SynchronizeParameters.DatabaseName);
                        objects.Add(synchronizationReport);
                    }

                    break;
            }
        }
        catch (Exception ex)
        {
            // When no handler is attached, the exception is swallowed and only the failed result
            // reaches the caller.
            ExceptionHandler?.Handle(ex, null, errorMessageCaption, ProgressManager);
            return new ObjectsSynchronizationResult(false);
        }

        return new ObjectsSynchronizationResult(true, objects);
    }

    /// <summary>
    /// Builds up to two message boxes from the model's not-downloaded lists. The first covers
    /// permission gaps, the second covers content errors. A list that is empty contributes an empty
    /// segment. For example, NotDownloadedDataSets [A, B] with no reports gives the permission
    /// text, "Datasets: A, B", and an empty line. In the content box, reports are listed before
    /// datasets.
    /// </summary>
    private void ShowInformationIfNotDownloadedObjects()
    {
        var datasets = SSRSModel.NotDownloadedDataSets.Any()
            ? $"Datasets: {string.Join(", ", SSRSModel.NotDownloadedDataSets)}"
            : string.Empty;
        var reports = SSRSModel.NotDownloadedReports.Any()
            ? $"Reports: {string.Join(", ", SSRSModel.NotDownloadedReports)}"
            : string.Empty;
        var datasetContentExceptions = SSRSModel.NotDownloadedDataSetsContent.Any()
            ? $"Datasets: {string.Join(", ", SSRSModel.NotDownloadedDataSetsContent)}"
            : string.Empty;
        var reportContentExceptions = SSRSModel.NotDownloadedReportsContent.Any()
            ? $"Reports: {string.Join(", ", SSRSModel.NotDownloadedReportsContent)}"
            : string.Empty;

        // The permission box appears only when at least one of its two lists has names; the
        // content box below uses the same rule.
        if(!string.IsNullOrEmpty(datasets) || !string.IsNullOrEmpty(reports))
        {
            ExceptionHandler?.ShowMessageBox(MESSAGE_LACK_OF_PERMISSIONS + Environment.NewLine + datasets + Environment.NewLine + reports,
                "Information",
                Shared.Enums.DailogEnums.MessageBoxButtonsEnum.MessageBoxButtons.Ok,
                Shared.Enums.DailogEnums.MessageBoxIconEnum.MessageBoxIcon.Information);
        }

        if (!string.IsNullOrEmpty(datasetContentExceptions) || !string.IsNullOrEmpty(reportContentExceptions))
        {
            ExceptionHandler?.ShowMessageBox(MESSAGE_XML_EXCEPTION + Environment.NewLine + reportContentExceptions + Environment.NewLine + datasetContentExceptions,
                "Information",
                Shared.Enums.DailogEnums.MessageBoxButtonsEnum.MessageBoxButtons.Ok,
                Shared.Enums.DailogEnums.MessageBoxIconEnum.MessageBoxIcon.Information);
        }
    }

    /// <summary>
    /// Called when the import finishes, so skipped items are reported once, after all stages have
    /// run.
    /// </summary>
    public override void ShowMessageOnFinalizingImport()
    {
        ShowInformationIfNotDownloadedObjects();
    }

    /// <summary>
    /// Ignores both arguments and collects columns from the whole cached model. The order is fixed:
    /// shared datasets, embedded datasets, paginated reports, then Power BI reports. The first
    /// sub-step that fails is returned as is, and columns gathered by earlier sub-steps are dropped
    /// with it.
    /// </summary>
    public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
    {
        var synchronizationColumns = new List<ColumnSynchronizationObject>();
        ColumnsSynchronizationResult result = new ColumnsSynchronizationResult(false);

        try
        {
            if (SSRSModel == null)
                return new ColumnsSynchronizationResult(false);

            result = GetDataSetColumns(SSRSModel.SharedDataSets);
            if (!result.WasSuccesfull)
                return result;
            synchronizationColumns.AddRange(result.SynchronizationColumns);
            result = GetDataSetColumns(SSRSModel.EmbeddedDataSets);
            if (!result.WasSuccesfull)
                return result;
            synchronizationColumns.AddRange(result.SynchronizationColumns);
            result = GetReportsColumns(SSRSModel.Reports);
            if (!result.WasSuccesfull)
                return result;
            synchronizationColumns.AddRange(result.SynchronizationColumns);
            result = GetPowerBiReportsColumns(SSRSModel.ReportsPowerBI);
            if (!result.WasSuccesfull)
                return result;
            synchronizationColumns.AddRange(result.SynchronizationColumns);
        }
        catch (Exception ex)
        {
            ExceptionHandler?.Handle(ex, null, errorMessageCaption, ProgressManager);

            return new ColumnsSynchronizationResult(false);
        }

        return new ColumnsSynchronizationResult(true, synchronizationColumns);
    }

    /// <summary>
    /// Expands each paginated report's body items into column rows. Only items with a non-empty
    /// ColumnName become top-level columns. Each top-level column is then flattened through
    /// GetAllNodes, so nested nodes become rows of their own. A null list fails the whole column
    /// stage. Reports with no sections or bodies contribute nothing.
    /// </summary>
    private ColumnsSynchronizationResult GetReportsColumns(List<ReportCatalogItem> reports)
    {
        var synchronizationColumns = new List<ColumnSynchronizationObject>();

        if (reports == null)
            return new ColumnsSynchronizationResult(false);

        foreach (var report in reports)
        {
            if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                return new ColumnsSynchronizationResult(false);

            SSRSReportModel reportModel;

            if (report != null)
            {
                // A fresh model per report keeps each report's columns and their NextPosition
                // numbering separate from other reports.
                reportModel = new SSRSReportModel(report.Id);

                if (report?.ReportModel?.ReportSections != null)
                {
                    foreach (var section in report.ReportModel.ReportSections)
                    {
                        if (section?.Body?.ReportItems != null)
                        {
                            foreach (var reportItem in section.Body.ReportItems)
                            {
                                if (reportItem != null && !string.IsNullOrEmpty(reportItem.ColumnName))
                                {
                                    reportModel.Columns.Add(new SSRSReportColumn(report.Id, reportModel.NextPosition, reportItem));
                                }
                            }
                        }
                    }

                    if (reportModel.Columns != null)
                    {
                        foreach (var column in reportModel.Columns)
                        {
                            if (column != null)
                            {
                                foreach (var nested in column.GetAllNodes())
                                {
                                    if (nested != null)
                                    {
                                        // Only report columns receive the index-limit flag;
                                        // dataset and Power BI column rows are built without it.
                                        ColumnSynchronizationForSSRSObject columnSynchronizationSSRSObject = new ColumnSynchronizationForSSRSObject(
                                           nested, GetCustomFieldsData(), SynchronizeParameters.ImportDatabaseRow.Name, App.StaticData.IsDbVersionWith900BytesNonClusteredIndexLimit);

                                        synchronizationColumns.Add(columnSynchronizationSSRSObject);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        return new ColumnsSynchronizationResult(true, synchronizationColumns);
    }


    /// <summary>
    /// Walks the report layout the same way as GetReportsColumns but returns the raw column nodes
    /// instead of synchronization objects. AddReportProcess uses this list to match report columns
    /// to dataset fields. A null report, or a report without sections, yields an empty list.
    /// </summary>
    private List<SSRSReportColumn> GetReportColumns(ReportCatalogItem report)
    {
        var synchronizationColumns = new List<SSRSReportColumn>();

        if (report == null)
            return synchronizationColumns;

        SSRSReportModel reportModel;

        reportModel = new SSRSReportModel(report.Id);

        if (report?.ReportModel?.ReportSections != null)
        {
            foreach (var section in report.ReportModel.ReportSections)
            {
                if (section?.Body?.ReportItems != null)
                {
                    foreach (var reportItem in section.Body.ReportItems)
                    {
                        if (reportItem != null && !string.IsNullOrEmpty(reportItem.ColumnName))
                        {
                            reportModel.Columns.Add(new SSRSReportColumn(report.Id, reportModel.NextPosition, reportItem));
                        }
                    }

                }
            }

            foreach (var column in reportModel.Columns)
            {
                if (column != null)
                {
                    foreach (var nested in column.GetAllNodes())
                    {
                        if (nested != null)
                        {

                            synchronizationColumns.Add(nested);
                        }
                    }
                }
            }
        }
        

        return synchronizationColumns;
    }

    /// <summary>
    /// Turns dataset fields into column rows with 1-based positions that restart for each dataset.
    /// The pre-increment gives the first non-null field position 1. Null fields are skipped without
    /// using up a position: fields [a, null, b] get positions 1 and 2. Null datasets, or datasets
    /// without fields, add nothing.
    /// </summary>
    private ColumnsSynchronizationResult GetDataSetColumns(IEnumerable<DataSetCatalogItemBase> datasets)
    {
        var synchronizationColumns = new List<ColumnSynchronizationObject>();

        foreach (var dataset in datasets)
        {
            if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                return new ColumnsSynchronizationResult(false);

            if (dataset?.Fields != null)
            {
                var fieldPosition = 0;
                foreach (var field in dataset.Fields)
                {
                    if (field != null)
                    {
                        ColumnSynchronizationForSSRSObject columnSynchronizationSSRSObject = new ColumnSynchronizationForSSRSObject(
                           new SSRSDatasetColumn(dataset.Id, ++fieldPosition, field), GetCustomFieldsData(), SynchronizeParameters.ImportDatabaseRow.Name);

                        synchronizationColumns.Add(columnSynchronizationSSRSObject);
                    }
                }
            }
        }

        return new ColumnsSynchronizationResult(true, synchronizationColumns);
    }

    /// <summary>
    /// Flattens each Power BI report into three levels of column rows: pages, visuals under each
    /// page, and field queries under each visual. Page positions run across the whole report from
    /// 1. Visual positions restart at 1 for every page, and field-query positions restart at 1 for
    /// every visual. For example, a page whose first visual has 3 queries gives visual 1 with
    /// queries 1–3, and the next visual starts again at query 1.
    /// </summary>
    private ColumnsSynchronizationResult GetPowerBiReportsColumns(List<Report> reportsPowerBI)
    {
        var synchronizationColumns = new List<ColumnSynchronizationObject>();

        foreach (var reportPowerBI in reportsPowerBI)
        {
            int pagePosition = 1;
            int visualPosition = 1; ;
            int visualFieldQueryPosition = 1;

            if (reportPowerBI.Pages != null)
            {
                foreach (var page in reportPowerBI.Pages)
                {
                    //page model
                    ColumnSynchronizationForPowerBiReportObject columnSynchronizationForPowerBiReportObject = new ColumnSynchronizationForPowerBiReportObject(
                        new PowerBiColumn(page, reportPowerBI.Guid, pagePosition), GetCustomFieldsData(), SynchronizeParameters.ImportDatabaseRow.Name);

                    synchronizationColumns.Add(columnSynchronizationForPowerBiReportObject);
                    //endOf page model

                    pagePosition++;
                    // Reset here so the numbering of the next page's visuals does not continue
                    // from the previous page.
                    visualPosition = 1;
                    //visual model
                    if (page.Visuals != null)
                    {
                        foreach (var visual in page.Visuals)
                        {
                            ColumnSynchronizationForPowerBiReportObject columnSynchronizationForPowerBiReportObjectVisual = new ColumnSynchronizationForPowerBiReportObject(
                                new PowerBiColumn(visual, page, reportPowerBI.Guid, visualPosition), GetCustomFieldsData(), SynchronizeParameters.ImportDatabaseRow.Name);

                            synchronizationColumns.Add(columnSynchronizationForPowerBiReportObjectVisual);

                            visualPosition++;
                            // Reset after each visual, so query positions are local to their
                            // visual.
                            visualFieldQueryPosition = 1;

                            if (visual.VisualFieldQueries != null)
                            {
                                foreach (var visualFieldQuery in visual.VisualFieldQueries)
                                {
                                    ColumnSynchronizationForPowerBiReportObject columnSynchronizationForPowerBiReportObjectVisualFieldQuery = new ColumnSynchronizationForPowerBiReportObject(
                                        new PowerBiColumn(visualFieldQuery, visual, page, reportPowerBI.Guid, visualFieldQueryPosition), GetCustomFieldsData(), SynchronizeParameters.ImportDatabaseRow.Name);

                                    synchronizationColumns.Add(columnSynchronizationForPowerBiReportObjectVisualFieldQuery);

                                    visualFieldQueryPosition++;
                                }
                            }

                            //endOf visual model
                        }
                    }
                }
            }
        }

        return new ColumnsSynchronizationResult(true, synchronizationColumns);
    }

    /// <summary>
    /// Builds lineage only for datasets and reports whose rows are New in this import. It runs in
    /// two phases: data sources to datasets, then datasets to reports. Both filters are deferred
    /// queries and are re-evaluated by each consumer. Because the report phase searches only these
    /// New dataset rows, a report's link to a dataset that is not New is not produced here.
    /// </summary>
    public override List<DataProcessRow> GetDataLineage(DataLineageCache dataLineageCache, CancellationToken cancellationToken)
    {
        var rows = new List<DataProcessRow>();
        var datasets = SynchronizeParameters.ImportDatabaseRow.TableRows.Where(x => x.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.Dataset
            && x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.New);
        var reports = SynchronizeParameters.ImportDatabaseRow.TableRows.Where(x => x.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.Report
            && x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.New);

        if (datasets != null)
        {
            var datasetLineages = GetDatasourcesToDatasetsLineages(datasets, cancellationToken);
            rows.AddRange(datasetLineages);
        }
        if (datasets != null && reports != null)    
        {
            var reportsLineages = GetDatasetsToReportsLineages(datasets, reports);
            rows.AddRange(reportsLineages);
        }

        return rows;
    }

    /// <summary>
    /// Embedded datasets are resolved first, then shared ones. Both only set LinkedSourceId on rows
    /// whose ExternalId matches a dataset id; other rows are left as they were.
    /// </summary>
    public override void GetLinkedSourcesForObjects(IEnumerable<Models.ObjectRow> objects,
        LinkedSourceIdResolver linkedSourceIdResolver)
    {
        GetLinkedSourcesForEmbeddedDatasets(objects, linkedSourceIdResolver);
        GetLinkedSourcesForSharedDatasets(objects, linkedSourceIdResolver);
    }

    /// <summary>
    /// Uses only the first data source of each embedded dataset. The external id is matched
    /// ignoring case. The Value check skips datasets that have no data source, leaving their row
    /// untouched.
    /// </summary>
    private void GetLinkedSourcesForEmbeddedDatasets(IEnumerable<Models.ObjectRow> objects,
        LinkedSourceIdResolver linkedSourceIdResolver)
    {
        foreach (var dataset in SSRSModel.EmbeddedDataSets)
        {
            var dataSource = dataset.DataSources.FirstOrDefault();
            var objectRow = objects.FirstOrDefault(x =>
                x.ExternalId != null && x.ExternalId.Equals(dataset.Id, StringComparison.InvariantCultureIgnoreCase)
            );
            if (dataSource.Value != null && objectRow != null)
            {
                objectRow.LinkedSourceId = linkedSourceIdResolver.FindIdByExternalId(dataSource.Value.Id);
            }
        }
    }

    private void GetLinkedSourcesForSharedDatasets(IEnumerable<Models.ObjectRow> objects,
        LinkedSourceIdResolver linkedSourceIdResolver)
    {
        // OfType restricts the loop to shared dataset items, whose data source comes from
        // ReferencedSharedDataSource rather than an embedded list.
        foreach (var dataset in SSRSModel.SharedDataSets.OfType<SharedDataSetCatalogItem>())
        {
            var dataSource = dataset.ReferencedSharedDataSource;
            var objectRow = objects.FirstOrDefault(x =>
                x.ExternalId != null && x.ExternalId.Equals(dataset.Id, StringComparison.InvariantCultureIgnoreCase)
            );
            if (dataSource != null && objectRow != null)
            {
                objectRow.LinkedSourceId = linkedSourceIdResolver.FindIdByExternalId(dataSource.Id);
            }
        }
    }

    /// <summary>
    /// Runs AddReportProcess for every report, either in parallel within ThreadingHelper's degree
    /// limit or sequentially when configuration blocks parallel lineage import. Results go into a
    /// ConcurrentBag because parallel workers add to it, so the order of the returned processes is
    /// not fixed. The counter i only feeds the progress text.
    /// </summary>
    private IEnumerable<DataProcessRow> GetDatasetsToReportsLineages(IEnumerable<ObjectRow> datasets,
        IEnumerable<ObjectRow> reports,
        BackgroundWorkerManager backgroundWorkerManager = null)
    {
        var dataProcesses = new ConcurrentBag<DataProcessRow>();
        var reportsCount = reports.Count();

        var i = 0;

        if (reports == null || datasets == null)
            return dataProcesses;

        // The sequential branch below performs the same per-report work, one report at a time.
        if (!ConfigHelper.BlockParallelDataLineageImport())
        {
            var options = new ParallelOptions { MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism() };
            Parallel.ForEach(reports, options, report =>
            {
                AddReportProcess(report, dataProcesses, i, reportsCount, datasets, backgroundWorkerManager);
                i++;
            });
        }
        else
        {
            foreach (var report in reports)
            {
                AddReportProcess(report, dataProcesses, i, reportsCount, datasets, backgroundWorkerManager);
                i++;
            }
        }

        return dataProcesses;
    }

    /// <summary>
    /// Builds one lineage process per report from the report's dataset references. Each reference
    /// needs both a name and a dataset, and the dataset must be among the New dataset rows. For
    /// each such reference it adds an IN flow from the dataset, an OUT flow to the report, and the
    /// column flows between them. A process with no inflow is dropped, so reports that match no
    /// dataset produce nothing.
    /// </summary>
    private void AddReportProcess(ObjectRow report, ConcurrentBag<DataProcessRow> dataProcesses, int reportCounter, int reportsCount, IEnumerable<ObjectRow> datasets, BackgroundWorkerManager backgroundWorkerManager = null)
    {
        if (report == null)
            return;

        var mainMessage = new List<string>
        {
            $"Retrieving data lineage from reports ({reportCounter} of {reportsCount})",
            $"Report {report.Name}"
        };
        backgroundWorkerManager?.SetMessage(mainMessage);

        var processRow = new DataProcessRow(new SynchronizationDataProcessObject(report, "Default process")
        {
            LineageSource = LineageSourceEnum.LineageSource.FromSsrs
        }
        );

        // Looks the report up by external id among paginated reports only. Power BI reports never
        // match, so they return here without a process.
        var reportObject = SSRSModel?.Reports
            ?.Where(x => x.Id == report.ExternalId)
            .FirstOrDefault();

        if (reportObject == null)
            return;

        // Computed once per report and reused for every referenced dataset below.
        var reportColumns = GetReportColumns(reportObject);

        foreach (var referencedDataSet in reportObject.DataSetReferences)
        {
            if (referencedDataSet.Key != null && referencedDataSet.Value != null)
            {
                var dataset = datasets.Where(x => x.ExternalId == referencedDataSet.Value.Id).FirstOrDefault();

                if (dataset != null)
                {
                    // The dataset is matched exactly on ExternalId, so the IN flow always points
                    // at a stored dataset row.
                    var dataFlowRowIn = new DataFlowRow(processRow, new SynchronizationDataFlowObject(dataset, IN_DIRECTION), ManagingRowsEnum.ManagingRows.DENormalization)
                    {
                        LineageSource = processRow.LineageSource
                    };

                    processRow.InflowRows.Add(dataFlowRowIn);
                    if (processRow.InflowRows.Any())
                    {
                        // Each matched dataset gets its own OUT row to the same report. A report
                        // fed by two datasets therefore carries two inflow rows and two outflow
                        // rows.
                        var dataFlowRowOut = new DataFlowRow(processRow, new SynchronizationDataFlowObject(report, OUT_DIRECTION), ManagingRowsEnum.ManagingRows.DENormalization)
                        {
                            LineageSource = processRow.LineageSource
                        };

                        processRow.OutflowRows.Add(dataFlowRowOut);

                        // The reference key is the dataset's name inside the report.
                        // GetReportColumnFlows uses it to keep only the report columns bound to
                        // this dataset.
                        processRow.Columns.AddRange(GetReportColumnFlows(dataFlowRowIn, dataFlowRowOut, processRow, reportColumns, referencedDataSet));
                    }
                    // Progress advances once per matched dataset, not once per report.
                    ProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.DataLineage, 1);
                }
            }
        }

        if (processRow.InflowRows.Any())
            dataProcesses.Add(processRow);
    }

    /// <summary>
    /// Produces data-source-to-dataset processes for each dataset row. Column summaries and the SQL
    /// dialect of the imported database are loaded once, up front. Each row is resolved to its
    /// shared or embedded catalog item by external id. Cancellation is checked before each dataset
    /// and stops the loop, returning the processes built so far.
    /// </summary>
    private IEnumerable<DataProcessRow> GetDatasourcesToDatasetsLineages(IEnumerable<Models.ObjectRow> datasets, CancellationToken cancellationToken, BackgroundWorkerManager backgroundWorkerManager = null)
    {
        var dataProcesses = new List<DataProcessRow>();

        if (datasets == null || cancellationToken.IsCancellationRequested)
            return dataProcesses;

        var counter = 0;

        var columns = App.StaticData.UnitOfWork.Column.GetColumnsForLineageByDatabaseId(SynchronizeParameters.ImportDatabaseRow.IdValue).ToList();
        var sqlDialect = App.StaticData.UnitOfWork.Database.GetDatabaseSqlDialect(SynchronizeParameters.ImportDatabaseRow.IdValue);

        foreach (var dataset in datasets)
        {
            if (dataset != null)
            {
                if (cancellationToken.IsCancellationRequested)
                    break;

                counter++;
                // Count() re-enumerates the deferred dataset query on every iteration to build the
                // "n of total" text.
                var mainMessage = $"Retrieving data lineage from datasets ({counter} of {datasets.Count()})";
                var msg = new List<string>
                {
                    mainMessage,
                    $"Dataset {dataset.Name}"
                };
                backgroundWorkerManager?.SetMessage(msg);

                var processRow = new DataProcessRow(new SynchronizationDataProcessObject(dataset, "Default process"))
                {
                    LineageSource = LineageSourceEnum.LineageSource.FromSsrs
                };
                var procedureSource = SSRSModel?.SharedDataSets
                    ?.Where(x => x.Id == dataset.ExternalId)
                    .FirstOrDefault();

                var procedureEmbedded = SSRSModel?.EmbeddedDataSets
                    ?.Where(x => x.Id == dataset.ExternalId)
                    .FirstOrDefault();

                if (procedureSource != null)
                {
                    // A shared dataset takes precedence; the embedded collection is used only when
                    // no shared dataset has this id.
                    dataProcesses.AddRange(GetDataSetLineages(dataset, procedureSource, columns, cancellationToken, sqlDialect, backgroundWorkerManager, mainMessage));
                }
                else if(procedureEmbedded != null)
                {
                    dataProcesses.AddRange(GetDataSetLineages(dataset, procedureEmbedded, columns, cancellationToken, sqlDialect, backgroundWorkerManager, mainMessage));
                }
            }
        }

        return dataProcesses;
    }

    /// <summary>
    /// Picks the lineage route for one dataset. It returns nothing when the linked source resolves
    /// to no documented databases, or when ShouldObjectBeParsed declines the dataset for this
    /// dialect and import mode. Embedded datasets whose command type is StoredProcedure take the
    /// procedure route. All other embedded datasets and all shared datasets go through the
    /// text-query route, which can still reach the procedure route through Call statements.
    /// </summary>
    private List<DataProcessRow> GetDataSetLineages(ObjectRow dataset, DataSetCatalogItemBase dataSet,
        List<ColumnRowSummary> columns, CancellationToken cancellationToken, string sqlDialect,
        BackgroundWorkerManager backgroundWorkerManager = null, string mainMessage = null)
    {
        var dataProcesses = new List<DataProcessRow>();

        var externalDocumentations = LinkedSourcesHelper.GetDatabasesForLinkedSourceId(dataset.LinkedSourceId);
        var shouldBeParsed = ShouldObjectBeParsed(dataset, sqlDialect, SynchronizeParameters.FullImport);

        if (externalDocumentations.IsNullOrEmpty() || !shouldBeParsed)
            return dataProcesses;

        if (dataSet is EmbeddedDataSetCatalogItem)
        {
            var message = new List<string>
            {
                mainMessage ?? "Getting lineage from dataset",
                $"Parsing SQL Script of dataset {dataset.Name}"
            };
            backgroundWorkerManager?.SetMessage(message);

            // An exact, case-sensitive comparison: only this literal CommandType selects the
            // procedure route.
            if (dataSet.CommandType == "StoredProcedure")
            {
                GetDataSetLineageForStoredProcedure(dataSet, columns, externalDocumentations, dataset, dataProcesses);
            }
            else
            {
                GetDataSetLineageForTextQuery(dataSet, columns, externalDocumentations, dataset, dataProcesses, cancellationToken);
            }
        }
        else if (dataSet is SharedDataSetCatalogItem)
        {
            GetDataSetLineageForTextQuery(dataSet, columns, externalDocumentations, dataset, dataProcesses, cancellationToken);
        }

        return dataProcesses;
    }

    /// <summary>
    /// For every linked documentation, finds the stored procedure behind the dataset and turns its
    /// final SELECT into lineage. Each table read by that SELECT yields an inflow from the table
    /// and an outflow to the dataset. Column flows are added for columns with matching names. One
    /// process is added per documentation where a procedure was found and a SELECT parsed. Null
    /// inputs end the call without changes.
    /// </summary>
    private void GetDataSetLineageForStoredProcedure(DataSetCatalogItemBase dataSet, List<ColumnRowSummary> columns,
        List<DocumentationObject> externalDocumentations, ObjectRow dataset, List<DataProcessRow> dataProcesses,
        Parsers.Domain.ObjectIdentifier procedureIdentifier = null)
    {
        if (dataSet == null || columns == null || externalDocumentations == null || dataset == null || dataProcesses == null)
            return;

        foreach (var documentation in externalDocumentations)
        {
            if (!procedureCache.TryGetValue(documentation.DatabaseId, out var procedures))
            {
                procedures = App.StaticData.UnitOfWork.Procedure.GetProceduresByDatabase(documentation.DatabaseId, SharedObjectTypeEnum.ObjectType.Procedure).ToList();
                procedureCache[documentation.DatabaseId] = procedures ?? new List<Model.Data.Common.Objects.BaseDataObject>();
            }

            // A database with no procedures is skipped, and the cache still prevents a second
            // query for it.
            if (procedures.IsNullOrEmpty()) continue;

            Model.Data.Common.Objects.BaseDataObject procedure = null;

            // A procedure name parsed from a Call statement takes priority. When a schema was
            // parsed as well, both name and schema must match exactly.
            if (procedureIdentifier?.Name != null)
            {
                if (!string.IsNullOrEmpty(procedureIdentifier.Schema))
                {
                    procedure = procedures.FirstOrDefault(p =>
                        p.Name.Equals(procedureIdentifier.Name) &&
                        p.Schema.Equals(procedureIdentifier.Schema));
                }
                else
                {
                    procedure = procedures.FirstOrDefault(p =>
                        p.Name.Equals(procedureIdentifier.Name));
                }
            }
            else
            {
                // Without an identifier, the whole dataset Query text must equal the procedure
                // Name exactly, ordinal and case-sensitive. For example, "dbo.GetSales" does not
                // match a procedure named "GetSales".
                procedure = procedures.FirstOrDefault(p => p.Name.Equals(dataSet.Query));
            }


            if (procedure == null)
                continue;

            var dataProcess = CreateDataProcess(dataset, procedure);
            if (dataProcess == null)
                continue;

            var select = ExtractSelect(procedure);

            // When no SELECT can be extracted, the created process is abandoned here and never
            // reaches dataProcesses.
            if (select?.Tables == null)
                continue;

            foreach (var table in select.Tables)
            {
                var datasourceObject = GetDataSourceTable(documentation.Id, table);
                if (datasourceObject == null)
                    continue;

                if (!tableSourceColumnsCache.TryGetValue(datasourceObject.Id, out var tableSourceColumns))
                {
                    tableSourceColumns = App.StaticData.UnitOfWork.Column.GetColumnsByTableId(datasourceObject.Id).ToList();
                    tableSourceColumnsCache[datasourceObject.Id] = tableSourceColumns;
                }

                // The dataset's own columns, taken from the summaries loaded for the imported
                // database, are the outflow side of every column pair.
                var tableColumns = columns.Where(t => t.TableId.HasValue && t.TableId.Equals(dataset.ObjectId)).ToList();

                // Each source table gets its own inflow and outflow pair. A SELECT joining two
                // tables therefore gives the process two inflows and two outflows to the same
                // dataset.
                var inFlowRow = CreateInFlowRow(dataProcess, datasourceObject);
                var outFlowRow = CreateOutFlowRow(dataProcess, dataset);

                dataProcess.InflowRows.Add(inFlowRow);
                dataProcess.OutflowRows.Add(outFlowRow);

                CreateColumnFlows(dataProcess, tableSourceColumns, tableColumns, inFlowRow, outFlowRow);
            }

            dataProcesses.Add(dataProcess);
        }
    }

    /// <summary>
    /// Returns null when the dataset row has no DatabaseId, which makes the caller skip this
    /// procedure. Otherwise the process is named after the procedure and parented to the dataset
    /// row.
    /// </summary>
    private DataProcessRow CreateDataProcess(ObjectRow dataset, Model.Data.Common.Objects.BaseDataObject procedure)
    {
        if (!dataset.DatabaseId.HasValue) return null;

        return new DataProcessRow
        {
            Name = procedure.Name,
            ParentId = dataset.ObjectId,
            ParentObjectType = SharedObjectTypeEnum.StringToType(dataset.TypeAsString),
            Source = DataProcess.UserType.Database,
            LineageSource = LineageSourceEnum.LineageSource.FromSsrs,
            DatabaseId = dataset.DatabaseId.Value,
            ParentExternalId = dataset.ExternalId
        };
    }

    /// <summary>
    /// Loads Table-type objects once per database and matches by name only, exact and
    /// case-sensitive, ignoring schema. If two schemas hold the same table name, the first one
    /// wins. A parsed table without a name never matches and yields null.
    /// </summary>
    private TableByDatabaseIdObject GetDataSourceTable(int databaseId, Parsers.Domain.Table table)
    {
        if (!datasourceObjectsCache.TryGetValue(databaseId, out var datasourceObjects))
        {
            datasourceObjects = App.StaticData.UnitOfWork.Table.GetTablesByDatabase(databaseId, SharedObjectTypeEnum.ObjectType.Table);
            datasourceObjectsCache[databaseId] = datasourceObjects;
        }

        return datasourceObjects.FirstOrDefault(t => t.Name.Equals(table.Identifier?.Name));
    }

    /// <summary>
    /// Describes the source table side of a procedure flow, carrying the table's schema and
    /// database.
    /// </summary>
    private DataFlowRow CreateInFlowRow(DataProcessRow dataProcess, TableByDatabaseIdObject datasourceTable)
    {
        return new DataFlowRow
        {
            RowState = ManagingRowsEnum.ManagingRows.DENormalization,
            Direction = FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow),
            ObjectType = SharedObjectTypeEnum.ObjectType.Table,
            Name = datasourceTable.Name,
            Schema = datasourceTable.Schema,
            Source = DataProcess.UserType.Database,
            LineageSource = dataProcess.LineageSource,
            Process = dataProcess,
            ObjectId = datasourceTable.Id,
            DatabaseId = datasourceTable.DatabaseId,
        };
    }

    /// <summary>
    /// Describes the dataset side of a procedure flow. Unlike the inflow, it has no schema, and its
    /// database comes from the dataset row.
    /// </summary>
    private DataFlowRow CreateOutFlowRow(DataProcessRow dataProcess, ObjectRow dataset)
    {
        return new DataFlowRow
        {
            RowState = ManagingRowsEnum.ManagingRows.DENormalization,
            Direction = FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow),
            ObjectType = SharedObjectTypeEnum.ObjectType.Dataset,
            Name = dataset.Name,
            Source = DataProcess.UserType.Database,
            LineageSource = dataProcess.LineageSource,
            Process = dataProcess,
            ObjectId = dataset.ObjectId,
            DatabaseId = dataset.DatabaseId
        };
    }

    /// <summary>
    /// Pairs every source-table column with every dataset column of the same name, using ordinal,
    /// case-sensitive string equality. For example, source columns Id and Amount with dataset
    /// columns Amount and amount give one flow, Amount to Amount. Duplicate names on either side
    /// produce one flow per pair. Any null argument adds nothing.
    /// </summary>
    private void CreateColumnFlows(DataProcessRow dataProcess, List<ColumnObject> tableSourceColumns,
        List<ColumnRowSummary> tableColumns, DataFlowRow inFlowRow, DataFlowRow outFlowRow)
    {
        if (dataProcess == null || tableSourceColumns == null || tableColumns == null || inFlowRow == null || outFlowRow == null)
            return;

        foreach (var inflowColumn in tableSourceColumns)
        {
            foreach (var outflowColumn in tableColumns.Where(outflowColumn => outflowColumn.Name == inflowColumn.Name))
            {
                var columnFlow = new DataLineageColumnsFlowRow
                {
                    RowState = ManagingRowsEnum.ManagingRows.DENormalization,
                    InflowColumnName = inflowColumn.Name,
                    OutflowColumnName = outflowColumn.Name,
                    ProcessRow = dataProcess,
                    InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                    OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                    Source = DataProcess.UserType.Database,
                    LineageSource = dataProcess.LineageSource,
                    InflowRow = inFlowRow,
                    OutflowRow = outFlowRow,
                    InflowColumnId = inflowColumn.ColumnId,
                    OutflowColumnId = outflowColumn.Id
                };

                dataProcess.Columns.Add(columnFlow);
            }
        }
    }

    /// <summary>
    /// Parses a procedure definition and returns the SELECT that shapes its output. That is the
    /// last Select of the last statement when it is a query, or of the last statement inside a
    /// trailing BEGIN…END block. Any other ending, a missing definition or a parse exception gives
    /// null.
    /// </summary>
    private Parsers.Domain.Select ExtractSelect(Model.Data.Common.Objects.BaseDataObject procedure)
    {
        // Starts as the Null wrapper so that the finally block always has a writer to hand back,
        // even if GetLogWriter fails.
        var logWriter = LineageLoggerManager.TextWriterWrapper.Null;
        if (procedure?.Definition == null)
            return null;

        try
        {
            logWriter = LineageLoggerManager.GetLogWriter();
            logWriter.Writer.WriteLine($"Parsing procedure [{procedure.Name}]");
            var cretateProcedure = new SqlInterpreter(procedure.Definition, StreamWriter.Null)
                .GetCreateProcedure()
                .Procedure;
            logWriter.Writer.WriteLine($"Finished parsing procedure [{procedure.Name}]");

            var lastStatement = cretateProcedure.Statements
                .LastOrDefault();
            if (lastStatement is Query lastQuery)
            {
                return lastQuery.Selects
                    .LastOrDefault();
            }

            // Only one level of BEGIN…END is examined. A final query nested deeper, or a block
            // ending in a non-query, gives null.
            if (lastStatement is BeginEndScope scope &&
                scope.Statements.LastOrDefault() is Query innerQuery)
            {
                return innerQuery.Selects
                    .LastOrDefault();
            }
        }
        catch
        {
            // ignored
        }
        finally
        {
            LineageLoggerManager.StopUsingLogWriter(logWriter);
        }

        return null;
    }

    /// <summary>
    /// Parses the dataset definition into statements. Each Call statement sends its procedure
    /// identifier through the procedure route. The first statement of any other kind triggers a
    /// single DataFlowGenerator run over the whole dataset, and later non-call statements do not
    /// run it again. For example, two calls and two queries give two procedure lookups and one
    /// generator run. Generator errors and parse errors both end quietly, keeping whatever
    /// processes were already added.
    /// </summary>
    private void GetDataSetLineageForTextQuery(DataSetCatalogItemBase? dataSet, List<ColumnRowSummary> columns,
        List<DocumentationObject> externalDocumentations, ObjectRow dataset, List<DataProcessRow> dataProcesses, CancellationToken cancellationToken)
    {
        var logWriter = LineageLoggerManager.TextWriterWrapper.Null;
        try
        {
            logWriter = LineageLoggerManager.GetLogWriter();
            logWriter.Writer.WriteLine($"Parsing procedure [{dataset.Name}]");
            var statements = new SqlInterpreter(dataset.Definition, StreamWriter.Null).GetStatements();
            var textLineageGenerated = false;
            foreach (var statement in statements)
            {
                if (statement is Call call)
                {
                    GetDataSetLineageForStoredProcedure(dataSet, columns, externalDocumentations, dataset, dataProcesses, call.ObjectIdentifier);
                }
                else if (!textLineageGenerated)
                {
                    // Set before generation, so a failed run is not retried for the remaining
                    // statements.
                    textLineageGenerated = true;
                    // from sql dataflow generator
                    var generator = new DataFlowGenerator("SQL Process", columns, string.Empty, SynchronizeParameters.ImportDatabaseRow, externalDocumentations: externalDocumentations);
                    DataFlowGenerationResult result = null;
                    try
                    {
                        // The definition is generated as standard SQL, regardless of the dialect
                        // loaded for the imported database.
                        result = generator.Generate(new List<ObjectRow> { dataset }, Parsers.Domain.SqlLanguage.Standard, cancellationToken, ProgressManager);
                    }
                    catch
                    {
                        // ignored
                    }

                    if (result != null)
                    {
                        dataProcesses.AddRange(result.GetAllProcesses());
                    }
                }
            }
        }
        catch
        {
            // ignored
        }
        finally
        {
            LineageLoggerManager.StopUsingLogWriter(logWriter);
        }
    }

    /// <summary>
    /// Maps report columns to dataset columns for one dataset reference. All stored columns of the
    /// dataset and of the report are read first. Only report columns bound to this reference's key,
    /// and present among the stored report columns by name, are followed. Each lineage field name
    /// is resolved to a dataset field and then to a stored dataset column by name. For example,
    /// report column Total with lineage fields Qty and Price gives two flows, Qty to Total and
    /// Price to Total, when both fields exist.
    /// </summary>
    private List<DataLineageColumnsFlowRow> GetReportColumnFlows(DataFlowRow dataFlowRowIn, DataFlowRow dataFlowRowOut,
        DataProcessRow dataProcess, List<SSRSReportColumn> reportColumns, KeyValuePair<string, DataSetCatalogItemBase> referencedDataSet)
    {
        // These two reads run once per referenced dataset of each report, so a report with three
        // references reads its own columns three times.
        var allDataFlowColumns = App.StaticData.UnitOfWork.Column.GetDataByTable(dataFlowRowIn.ObjectId, true);
        var allReportColumns = App.StaticData.UnitOfWork.Report.GetColumns(dataFlowRowOut.ObjectId, true);
        var addedColumnFlows = new List<DataLineageColumnsFlowRow>();

        foreach (var reportColumn in reportColumns)
        {
            if (reportColumn.InternalDatasetNameUsed != null)
            {
                // The first stored report column with this name wins; the same first-match rule
                // applies to dataset fields and columns below.
                var outflowRow = allReportColumns.Where(x => x.Name == reportColumn.Name).FirstOrDefault();
                if (outflowRow != null && reportColumn.InternalDatasetNameUsed == referencedDataSet.Key)
                {
                    foreach (var lineage in reportColumn.ReportColumnLineages)
                    {
                        foreach (var field in lineage.DatasetFieldNames)
                        {
                            var datasetField = referencedDataSet.Value.Fields.Where(x => x.Name == field).FirstOrDefault();
                            if (datasetField != null)
                            {
                                var inflowRow = allDataFlowColumns.Where(x => x.Name == datasetField.Name).FirstOrDefault();
                                if (inflowRow != null)
                                {
                                    var columnFlow = new DataLineageColumnsFlowRow
                                    {
                                        RowState = ManagingRowsEnum.ManagingRows.DENormalization,
                                        InflowRow = dataFlowRowIn,
                                        InflowColumnId = inflowRow.ColumnId,
                                        InflowColumnName = inflowRow.Name,
                                        InflowColumnPath = inflowRow.Path,
                                        InflowColumnType = "COLUMN",
                                        OutflowRow = dataFlowRowOut,
                                        OutflowColumnId = outflowRow.ColumnId,
                                        OutflowColumnName = outflowRow.Name,
                                        OutflowColumnPath = outflowRow.Path,
                                        OutflowColumnType = "COLUMN",
                                        Source = DataProcess.UserType.Database,
                                        LineageSource = dataProcess.LineageSource,
                                        ProcessRow = dataProcess,
                                    };

                                    addedColumnFlows.Add(columnFlow);
                                }
                            }
                        }
                    }
                }
            }
        }

        return addedColumnFlows;
    }

    /// <summary>
    /// Produces one linked-source row for every embedded and shared data source in the model. The
    /// documented-database list is read once and used to fill in default schemas.
    /// </summary>
    public override List<LinkedSourceRow> GetLinkedSources()
    {
        var dataLineageContext = new DataLineageContext
        {
            DatabasesList = App.StaticData.UnitOfWork.Database.GetData()
        };

        var allDataSources = new List<DataSourceCatalogItemBase>();
        allDataSources.AddRange(SSRSModel.EmbeddedDataSources);
        allDataSources.AddRange(SSRSModel.SharedDataSources);

        return GetLinkedSources(allDataSources, dataLineageContext);
    }

    /// <summary>
    /// Parses each data source's connection string and tries to match it to a documented database.
    /// A match adds the SQL dialect, database id and default schema. Otherwise the row keeps only
    /// connection properties and the external id. Both kinds of row pass through
    /// RemoveSensitiveData, so unmatched sources are still listed.
    /// </summary>
    private List<LinkedSourceRow> GetLinkedSources(List<DataSourceCatalogItemBase> dataSources, DataLineageContext dataLineageContext)
    {
        var result = new List<LinkedSourceRow>();
        foreach (var dataSource in dataSources)
        {
            var databaseId =
                LinkedSourcesHelper.FindSourceDatabase(LinkedSourcesHelper.GetConnectionDetailsFromConnectionStringExtended(dataSource.ConnectionString));
            if (databaseId.HasValue)
            {
                var sqlDialect = SqlDialectHelper.GetSqlDialectByDatabaseId(databaseId.Value);
                var defaultSchema = GetSchemaByDocumentationId(dataLineageContext.DatabasesList, databaseId);
                var linkedSource = new LinkedSourceRow(dataSource.Name,
                    SynchronizeParameters.ImportDatabaseRow.IdValue,
                    DataProcess.UserType.Database,
                    sqlDialect,
                    LinkedSourcesHelper.GetPropertiesOfDataSource(dataSource.ConnectionString),
                    dataSource.Id,
                    databaseId,
                    defaultSchema);

                result.Add(LinkedSourcesHelper.RemoveSensitiveData(linkedSource));
            }
            else
            {
                var linkedSource = new LinkedSourceRow(dataSource.Name,
                    SynchronizeParameters.ImportDatabaseRow.IdValue,
                    DataProcess.UserType.Database,
                    connectionDetails: LinkedSourcesHelper.GetPropertiesOfDataSource(dataSource.ConnectionString),
                    externalId: dataSource.Id);
                result.Add(LinkedSourcesHelper.RemoveSensitiveData(linkedSource));
            }
        }
        return result;
    }

    /// <summary>
    /// These stages report success without reading anything, so the import continues with no
    /// dependency, parameter, relation, trigger or unique-constraint rows for this source.
    /// </summary>
    public override DependenciesSynchronizationResult GetDependencies(string query)
    {
        return new DependenciesSynchronizationResult(true);
    }

    /// <summary>
    /// canReadParameters has no effect here, since no parameters are read.
    /// </summary>
    public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize,
        bool canReadParameters = true)
    {
        return new ParametersSynchronizationResult(true);
    }

    public override RelationsSynchronizationResult GetRelations(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
    {
        return new RelationsSynchronizationResult(true);
    }

    public override TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
    {
        return new TriggersSynchronizationResult(true);
    }

    public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
    {
        return new UniqueConstraintsSynchronizationResult(true);
    }
    /// <summary>
    /// Returns the default schema of the documentation with this id. Both a null id and an id that
    /// matches no documentation give an empty string.
    /// </summary>
    private string GetSchemaByDocumentationId(List<DocumentationObject> documentations, int? documentationId)
    {
        if (!documentationId.HasValue)
        {
            return string.Empty;
        }

        var documentation = documentations.Where(x => x.Id == documentationId).FirstOrDefault();
        if (documentation == null)
        {
            return string.Empty;
        }

        return documentation.DefaultSchema;
    }
}
