/*
 * Turns the Tableau metadata loaded for an import into column rows, linked sources and data
 * lineage. GetColumns walks published and embedded datasources, then workbooks, then tables. For
 * workbooks it stamps sheets, dashboards, sheets inside dashboards and sheet fields with position,
 * level, path and parent ids, so that each workbook becomes a tree of report columns.
 * GetLinkedSources turns the databases that Tables reference into LinkedSourceRow entries, and
 * GetLinkedSourcesForObjects copies their resolved ids onto matching object rows. GetDataLineage
 * builds lineage for dashboards and datasets being created, grouping each datasource field by the
 * upstream table or datasource it draws from.
 */
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Enums;
using Brivitro.App.Helpers.LinkedSources;
using Brivitro.App.Tools;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.Tools;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Tools;
using Brivitro.Shared.Enums.DailogEnums;
using Parsers.Domain;
using Brivitro.TableauConnector;
using Brivitro.TableauConnector.Models;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Table = Brivitro.TableauConnector.Models.Table;

namespace Brivitro.App.Data.TableauReporting
{
    internal partial class SynchronizeTableauReporting : SynchronizeDatabaseQuery, ISynchronizeDatabase
    {
        /// <summary>
        /// Stamps each sheet field in place with a 1-based position, path, parent id, report id and
        /// level, and wraps it as a column row. When dashboardId is non-empty, the field id gets
        /// the sheet id as a prefix. This keeps a field shown under a dashboard's copy of a sheet
        /// apart from the same field under the standalone sheet. For example, sheetId "s1" and
        /// field "f1" give "s1_f1". The result always reports success.
        /// </summary>
        private ColumnsSynchronizationResult AddSheetFieldsToReportColumns(string parentId, string dashboardId, string sheetId, string reportId, int level, string path, List<SheetFieldInstance> fields)
        {
            var synchronizationColumns = new List<ColumnSynchronizationObject>();
            // Positions restart at 1 on each call, so they count fields within one sheet only.
            int position = 1;
            foreach (SheetFieldInstance field in fields)
            {
                field.Position = position;
                field.Path = path;
                field.ParentId = parentId;
                field.TableId = reportId;
                field.Level = level;

                // GetColumns passes String.Empty for standalone sheets, so their field ids stay
                // unchanged.
                if (!string.IsNullOrEmpty(dashboardId))
                {
                    field.Id = sheetId + "_" + field.Id;
                }

                var synchronizationColumn = new ColumnSynchronizationForTableauReportingObject(field, GetCustomFieldsData(), App.StaticData.IsDbVersionWith900BytesNonClusteredIndexLimit);
                synchronizationColumns.Add(synchronizationColumn);
                position++;
            }

            return new ColumnsSynchronizationResult(true, synchronizationColumns);
        }

        /// <summary>
        /// Adds the sheets placed on one dashboard as child rows, each followed by its fields one
        /// level deeper. For example, with dashboard "d1", sheet "s1" named "Q1", level 2 and path
        /// "Sales", the sheet row gets id "d1_s1" at level 2. Its fields get ids like "s1_f1" at
        /// level 3, parent "d1_s1" and path "Sales.Q1".
        /// </summary>
        private ColumnsSynchronizationResult AddSheetsInDashboardToReportColumns(string dashboardId, string reportId, int level, string path, List<Sheet> sheets)
        {
            var synchronizationColumns = new List<ColumnSynchronizationObject>();

            int position = 1;
            foreach (Sheet sheet in sheets)
            {
                // The sheet id is overwritten on the next line, but the field ids must be prefixed
                // with the unprefixed sheet id, so the original is kept.
                string originalSheetId = sheet.Id;
                sheet.Id = dashboardId + "_" + sheet.Id;
                sheet.Level = level;
                sheet.Path = path;
                sheet.TableId = reportId;
                sheet.ParentId = dashboardId;
                // Post-increment gives the first sheet position 1 and moves the counter on for the
                // next sheet.
                sheet.Position = position++;

                var synchronizationColumn = new ColumnSynchronizationForTableauReportingObject(sheet, GetCustomFieldsData(), App.StaticData.IsDbVersionWith900BytesNonClusteredIndexLimit);
                synchronizationColumns.Add(synchronizationColumn);

                synchronizationColumns.AddRange(AddSheetFieldsToReportColumns(sheet.Id, dashboardId, originalSheetId, reportId, level + 1, path + "." + sheet.Name, sheet.SheetFieldInstancesConnection.Nodes).SynchronizationColumns);
            }
            return new ColumnsSynchronizationResult(true, synchronizationColumns);
        }

        /// <summary>
        /// Collects all column rows in a fixed order: published datasource fields, embedded
        /// datasource fields, workbook reports, then table columns. Any failure or a cancellation
        /// returns a failed result, and rows gathered so far are discarded.
        /// </summary>
        public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            var synchronizationColumns = new List<ColumnSynchronizationObject>();

            try
            {
                if (!PublishedDatasourcesWithColumns.IsNullOrEmpty())
                {
                    foreach (Datasource datasource in PublishedDatasourcesWithColumns)
                    {
                        // Datasources and workbooks carry their own IsFilteredOut flag, so
                        // excluded ones add no columns.
                        if (datasource.IsFilteredOut)
                            continue;

                        synchronizationColumns.AddRange(AddDatasourceFieldsToDatasetColumns(datasource.Id, datasource.FieldsConnection.Nodes).SynchronizationColumns);
                    }
                }

                if (EmbeddedDatasourcesWithColumns != null)
                {
                    foreach (Datasource datasource in EmbeddedDatasourcesWithColumns)
                    {
                        if (datasource.IsFilteredOut)
                            continue;

                        synchronizationColumns.AddRange(AddDatasourceFieldsToDatasetColumns(datasource.Id, datasource.FieldsConnection.Nodes).SynchronizationColumns);
                    }
                }

                if (WorkbooksWithColumns != null)
                {
                    foreach (Workbook workbook in WorkbooksWithColumns)
                    {
                        if (workbook.IsFilteredOut)
                            continue;

                        // Cancellation is checked once per workbook, so a cancel takes effect at
                        // the next workbook boundary.
                        if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                            return new ColumnsSynchronizationResult(false);

                        // One counter is shared by the sheets and dashboards of a workbook, so
                        // dashboards are numbered after sheets. Three sheets and two dashboards
                        // give positions 1–3 and 4–5.
                        int position = 1;
                        foreach (Sheet sheet in workbook.SheetsConnection.Nodes)
                        {
                            sheet.Position = position++;
                            sheet.Path = String.Empty;
                            sheet.TableId = workbook.Id;
                            // Top-level sheets and dashboards sit at level 1 with an empty path.
                            // Their fields and child sheets sit at level 2, with the parent's name
                            // as the path.
                            sheet.Level = 1;

                            var synchronizationColumn = new ColumnSynchronizationForTableauReportingObject(sheet, GetCustomFieldsData(), App.StaticData.IsDbVersionWith900BytesNonClusteredIndexLimit);
                            synchronizationColumns.Add(synchronizationColumn);

                            // An empty dashboardId keeps standalone field ids unprefixed, and the
                            // sheet id serves as both parent and prefix source.
                            synchronizationColumns.AddRange(AddSheetFieldsToReportColumns(sheet.Id, String.Empty, sheet.Id, workbook.Id, 2, sheet.Name, sheet.SheetFieldInstancesConnection.Nodes).SynchronizationColumns);
                        }

                        foreach (Dashboard dashboard in workbook.DashboardsConnection.Nodes)
                        {
                            dashboard.Level = 1;
                            dashboard.Path = String.Empty;
                            dashboard.TableId = workbook.Id;
                            dashboard.Position = position++;

                            var synchronizationColumn = new ColumnSynchronizationForTableauReportingObject(dashboard, GetCustomFieldsData(), App.StaticData.IsDbVersionWith900BytesNonClusteredIndexLimit);
                            synchronizationColumns.Add(synchronizationColumn);

                            // The dashboard id becomes the parent and id prefix for every sheet on
                            // it, and the dashboard name starts the path.
                            synchronizationColumns.AddRange(AddSheetsInDashboardToReportColumns(dashboard.Id, workbook.Id, 2, dashboard.Name, ((SheetsConnection)dashboard.SheetsConnection).Nodes).SynchronizationColumns);
                        }
                    }
                }

                if (TablesWithColumns != null)
                {
                    foreach (Table table in TablesWithColumns)
                    {
                        // Tables carry no filter flag, so they are checked by name against the
                        // filter for the Tableau-owned data model type.
                        if (SynchronizeParameters.IsObjectFilteredOut("Tableau Data Model", table.Name, FilterObjectTypeEnum.FilterObjectType.TableauOwnedDataModel))
                            continue;

                        synchronizationColumns.AddRange(AddTablesAndViewsColumns(table.Id, table.ColumnsConnection.Nodes).SynchronizationColumns);
                    }
                }
            }
            catch (TableauException exception)
            {
                // Tableau errors are shown together with the query that failed.
                ExceptionHandler?.ShowMessageBox(ProgressManager, exception.Message, "Error", MessageBoxButtonsEnum.MessageBoxButtons.Ok, MessageBoxIconEnum.MessageBoxIcon.Error, exception.Query);
                return new ColumnsSynchronizationResult(false);
            }
            catch (Exception exception)
            {
                // Other exceptions whose message contains any TableauErrorEnum name are shown as a
                // plain error box. The rest go through the general handler.
                if (Enum.GetNames(typeof(TableauError.TableauErrorEnum)).Any(x => exception.Message.Contains(x)))
                {
                    ExceptionHandler?.ShowMessageBox(ProgressManager, exception.Message, "Error", MessageBoxButtonsEnum.MessageBoxButtons.Ok, MessageBoxIconEnum.MessageBoxIcon.Error);
                }
                else
                {
                    ExceptionHandler?.Handle(exception, prefixMessage: null, caption: errorMessageCaption, progressManager: ProgressManager);
                }

                return new ColumnsSynchronizationResult(false);
            }

            return new ColumnsSynchronizationResult(true, synchronizationColumns);
        }

        /// <summary>
        /// Builds one linked source per distinct database referenced by Tables. It returns an empty
        /// list when the import row has no id, and null after any exception.
        /// </summary>
        public override List<LinkedSourceRow> GetLinkedSources()
        {
            try
            {
                var result = new List<LinkedSourceRow>();
                var linkedSources = App.StaticData.UnitOfWork.Database.GetData();
                List<Database> databases = new List<Database>();
                List<string> distinctIds = new List<string>();

                // Only tables implementing ITableWithDatabase contribute. Databases with a blank
                // name, a null connection type, or a lower-cased connection type equal to
                // SYSTEM_TABLE_CONNECTION_TYPE are dropped.
                databases.AddRange(Tables
                     .OfType<ITableWithDatabase>()
                     .Select(x => x.Database)
                     .Where(x => !string.IsNullOrWhiteSpace(x?.Name) && x?.ConnectionType != null && x?.ConnectionType?.ToLower() != SYSTEM_TABLE_CONNECTION_TYPE));

                // This check runs only after the databases are collected, so an import row without
                // an id still yields an empty list rather than null.
                if (!SynchronizeParameters.ImportDatabaseRow.Id.HasValue)
                    return result;

                foreach (var database in databases)
                {
                    // De-duplicates by database Id, so a database referenced by several tables
                    // produces one row.
                    if (database == null || distinctIds.Contains(database?.Id))
                    {
                        continue;
                    }

                    distinctIds.Add(database.Id);

                    // Exact type checks are used, so only DatabaseServer and Database instances
                    // produce rows. Any other subtype is skipped.
                    if (database.GetType() == typeof(DatabaseServer))
                    {
                        var serverName = ((DatabaseServer)database).HostName;
                        var databaseName = database.Name;

                        // Looks for already documented databases matching this host and database
                        // name. The first match supplies the repository id, from which the SQL
                        // dialect and default schema are read.
                        var databases_id = GetDocumentationsIds(linkedSources, serverName, databaseName);

                        int? databaseIdInBrivitroRepository = databases_id.FirstOrDefault();
                        // When the first id has no value, the dialect and default schema stay
                        // null.
                        var sqlDialect = databaseIdInBrivitroRepository.HasValue ?
                            SqlDialectHelper.GetSqlDialectByDatabaseId(databaseIdInBrivitroRepository.Value) : null;
                        string defaultSchema = databaseIdInBrivitroRepository.HasValue ? App.StaticData.UnitOfWork.Database.Query()
                            .Where(x => x.DatabaseId == databaseIdInBrivitroRepository.Value).Select(x => x.DefaultSchema).FirstOrDefault() : null;

                        var source = new LinkedSourceRow(database?.Name,
                                                           SynchronizeParameters.ImportDatabaseRow.IdValue,
                                                           UserTypeEnum.UserType.Original,
                                                           sqlDialect,
                                                           GetPropertiesOfDataSource((DatabaseServer)database),
                                                           database?.Id,
                                                           databaseIdInBrivitroRepository,
                                                           defaultSchema);
                        // Connection properties are read from the server first, then passed
                        // through RemoveSensitiveData before the row is kept.
                        result.Add(LinkedSourcesHelper.RemoveSensitiveData(source));
                    }
                    else if (database.GetType() == typeof(Database))
                    {
                        // A plain Database has no host, so its row carries only the name, the
                        // mapped connection type and the Tableau id as external id.
                        result.Add(new LinkedSourceRow(database.Name, SynchronizeParameters.ImportDatabaseRow.IdValue, UserTypeEnum.UserType.Original, GetConnectionType(database.ConnectionType), externalId: database?.Id));
                    }
                }
                return result;
            }
            catch (TableauException exception)
            {
                ExceptionHandler?.ShowMessageBox(ProgressManager, exception.Message, "Error", MessageBoxButtonsEnum.MessageBoxButtons.Ok, MessageBoxIconEnum.MessageBoxIcon.Error, exception.Query);

                // Returns null rather than an empty list, so callers can tell a failure from "no
                // sources".
                return null;
            }
            catch (Exception exception)
            {
                ExceptionHandler?.Handle(exception, prefixMessage: null, caption: errorMessageCaption, progressManager: ProgressManager);
                return null;
            }
        }

        /// <summary>
        /// Sets LinkedSourceId on object rows whose ExternalId matches a table id, ignoring case.
        /// The id is resolved from the table's database id. Only the first matching row per table
        /// is updated, and tables without a database are skipped.
        /// </summary>
        public override void GetLinkedSourcesForObjects(IEnumerable<ObjectRow> objects, LinkedSourceIdResolver linkedSourceIdResolver)
        {
            if (Tables == null)
            {
                return;
            }

            foreach (var table in Tables.OfType<ITableWithDatabase>().Where(x => x.Database != null))
            {
                var objectRow = objects.FirstOrDefault(x => string.Equals(table.Id, x.ExternalId, StringComparison.InvariantCultureIgnoreCase));

                if (objectRow != null)
                {
                    objectRow.LinkedSourceId = linkedSourceIdResolver.FindIdByExternalId(table.Database.Id);
                }
            }
        }

        /// <summary>
        /// Builds lineage only for dashboard and dataset rows in the Create state. The token is
        /// checked before each group, so a cancellation returns whatever lineage was gathered so
        /// far instead of throwing. Any exception returns null.
        /// </summary>
        public override List<DataProcessRow> GetDataLineage(DataLineageCache dataLineageCache, CancellationToken cancellationToken)
        {
            try
            {
                var dashboards = SynchronizeParameters.ImportDatabaseRow.TableRows
                    .Where(x => x.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.Dashboard && x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Create).ToList();
                var datasets = SynchronizeParameters.ImportDatabaseRow.TableRows
                    .Where(x => x.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.Dataset && x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Create).ToList();

                var result = new List<DataProcessRow>();

                if (dashboards != null && datasets != null && !cancellationToken.IsCancellationRequested)
                {
                    // Dataset-to-report lineage needs both lists, so it runs first, before the
                    // single-list groups.
                    var datasetToReportLineages = GetDatasetToReportLineages(dashboards, datasets);
                    result.AddRange(datasetToReportLineages);
                }

                if (dashboards != null && !cancellationToken.IsCancellationRequested)
                {
                    var dashboardsLineages = GetDashboardsLineages(dashboards);
                    result.AddRange(dashboardsLineages);
                }

                // The datasets group is checked for cancellation once. Dataset, datasource and
                // flow lineage then run in sequence, and only the datasource step receives the
                // token.
                if (datasets != null && !cancellationToken.IsCancellationRequested)
                {
                    var datasetLineages = GetDatasetLineages(datasets);
                    result.AddRange(datasetLineages);

                    var datasourcesToDatasetLineages = GetDatasourceToDatasetLineages(datasets, cancellationToken);
                    result.AddRange(datasourcesToDatasetLineages);

                    var flowsLineages = GetFlowsLineages(datasets);
                    result.AddRange(flowsLineages);
                }

                return result;
            }
            catch (TableauException exception)
            {
                ExceptionHandler?.ShowMessageBox(ProgressManager, exception.Message, "Error", MessageBoxButtonsEnum.MessageBoxButtons.Ok, MessageBoxIconEnum.MessageBoxIcon.Error, exception.Query);

                return null;
            }
            catch (Exception exception)
            {
                ExceptionHandler?.Handle(exception, prefixMessage: null, caption: errorMessageCaption, progressManager: ProgressManager);
                return null;
            }
        }

        /// <summary>
        /// Builds one lineage process per dataset and upstream source object. ToDictionary throws
        /// on a duplicate or null ExternalId; GetDataLineage catches that and returns null.
        /// </summary>
        private IEnumerable<DataProcessRow> GetDatasetLineages(IEnumerable<ObjectRow> datasets)
        {
            // A ConcurrentBag keeps no insertion order, so the processes come back in no defined
            // order.
            ConcurrentBag<DataProcessRow> dataProcesses = new ConcurrentBag<DataProcessRow>();
            var datasetLookup = datasets.ToDictionary(d => d.ExternalId, d => d);

            foreach (var dataset in datasets)
            {
                AddDatasourceProcess(dataset, dataProcesses, datasetLookup);
            }

            return dataProcesses;
        }

        /// <summary>
        /// For one dataset, finds its datasource, groups the datasource's lineage fields by source
        /// object, and then emits a process per source. Each process has column flows matched by
        /// external id. Exceptions go to HandleException, so one bad dataset does not stop the
        /// rest.
        /// </summary>
        private void AddDatasourceProcess(ObjectRow dataset, ConcurrentBag<DataProcessRow> dataProcesses, Dictionary<string, ObjectRow> datasetLookup)
        {
            if (dataset == null || dataProcesses == null || datasetLookup == null)
            {
                return;
            }

            try
            {
                // Published datasources are searched first. Embedded ones are searched only when
                // the published list is null or has no match.
                var datasource = PublishedDatasourcesWithColumns?.FirstOrDefault(x => x.Id == dataset.ExternalId) ?? EmbeddedDatasourcesWithColumns?.FirstOrDefault(x => x.Id == dataset.ExternalId);
                var datasourceFieldsNodes = datasource?.FieldsConnection?.Nodes;
                if (datasourceFieldsNodes == null)
                {
                    return;
                }

                if (datasource.IsFilteredOut)
                {
                    return;
                }

                var sourceObjectGroups = new Dictionary<ObjectRow, HashSet<LineageField>>();
                foreach (var field in datasource.FieldsConnection.Nodes)
                {
                    // Fields with no entry in LineageFields carry no upstream data and are
                    // skipped.
                    if (field?.Id != null && LineageFields.TryGetValue(field.Id, out var lineageField))
                    {
                        ProcessField(lineageField, datasetLookup, sourceObjectGroups);
                    }
                }
                // Dataset columns are read from the cache once and reused for every source group
                // below.
                var datasetColumns = GetColumnsFromCache(dataset.ObjectId);

                foreach (var sourceObjectGroup in sourceObjectGroups)
                {
                    var sourceObject = sourceObjectGroup.Key;
                    var columnIndexGroup = sourceObjectGroup.Value;

                    // Groups whose source row has no ObjectId are skipped, so they produce no
                    // process.
                    if (sourceObject?.ObjectId != null)
                    {
                        var dataLineage = CreateDataProcess(dataset, sourceObject);
                        var sourceColumns = GetColumnsFromCache(sourceObject.ObjectId);

                        var dataLineageColumnsFlowRows = new List<DataLineageColumnsFlowRow>();
                        // With no cached source columns, the process is still added, but without
                        // column flows.
                        if (!sourceColumns.IsNullOrEmpty())
                        {
                            foreach (var field in columnIndexGroup)
                            {
                                // A flow row is added for each upstream id that matches a cached
                                // source column by ExternalId. For example, a calculated field
                                // built from two source fields yields two flow rows into one
                                // dataset column.
                                var columnInIds = GetColumnInIds(field);
                                var column = datasetColumns.FirstOrDefault(x => x.ExternalId == field.Id);
                                if (column != null)
                                {
                                    foreach (var columnInId in columnInIds)
                                    {
                                        var sourceColumn = sourceColumns.FirstOrDefault(x => x.ExternalId == columnInId);
                                        if (sourceColumn != null)
                                        {
                                            dataLineageColumnsFlowRows.Add(CreateDataLineageColumnsFlowRow(sourceColumn, column, dataLineage));
                                        }
                                    }
                                }
                            }
                        }

                        if (dataLineageColumnsFlowRows.Count != 0)
                        {
                            dataLineage.Columns.AddRange(dataLineageColumnsFlowRows);
                        }

                        // The process is added even when no column pair matched, so object-level
                        // lineage survives missing columns.
                        dataProcesses.Add(dataLineage);
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Takes the same branch as ProcessField, so the upstream ids looked up here are those of
        /// the kind the field was grouped by. That is upstream column ids for a ColumnField with
        /// upstream columns, and upstream field ids otherwise.
        /// </summary>
        private IEnumerable<string> GetColumnInIds(LineageField field)
        {
            return field.Typename.Equals("ColumnField") && field.UpstreamColumnsConnection?.Nodes != null
                ? field.UpstreamColumnsConnection.Nodes.Select(x => x.Id)
                : field.UpstreamFieldsConnection.Nodes.Select(x => x.Id);
        }

        /// <summary>
        /// A ColumnField with upstream columns is grouped under the table id of each upstream
        /// column. Any other field is grouped under the datasource id of each upstream field.
        /// Upstream nodes without a table or datasource id are skipped, so a field can join several
        /// groups or none. The Typename comparison is case-sensitive.
        /// </summary>
        private void ProcessField(LineageField field, Dictionary<string, ObjectRow> datasetLookup, Dictionary<ObjectRow, HashSet<LineageField>> sourceObjectGroups)
        {
            if (field.Typename.Equals("ColumnField") && field.UpstreamColumnsConnection?.Nodes != null)
            {
                foreach (var upstreamColumn in field.UpstreamColumnsConnection.Nodes.Where(x => x.Table?.Id != null))
                {
                    AddToSourceObjectGroups(datasetLookup, sourceObjectGroups, upstreamColumn.Table.Id, field);
                }
            }
            else
            {
                if (field.UpstreamFieldsConnection?.Nodes != null)
                {
                    foreach (var upstreamField in field.UpstreamFieldsConnection.Nodes.Where(x => x.Datasource?.Id != null))
                    {
                        AddToSourceObjectGroups(datasetLookup, sourceObjectGroups, upstreamField.Datasource.Id, field);
                    }
                }
            }
        }
    }
}
