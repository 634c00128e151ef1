/*
 * Builds Tableau report usage and viewer statistics, and answers the connection and metadata
 * queries of the synchronizer. For usage, it downloads the "TS Events" datasource archive,
 * extracts its .hyper file to the temp directory and queries it through a local Hyper process. It
 * then rolls the "Access View" events up to one row per workbook. The usage method reads the
 * shared DatasourcesWithProjectReferences, TableauClient and TableauConnection members. The
 * remaining overrides return fixed results, and the helpers map connection strings to SqlLanguage
 * values and match documentations by host and database name.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using Brivitro.Import.Models;
using Tableau.HyperAPI;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.Tools;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.Interfaces;
using Parsers.Domain;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Tools;
using Brivitro.Model.Data.Documentations;
using Brivitro.Import.Helpers;
using Brivitro.Import.Helpers.Files;
using System.ComponentModel.Design;
using Brivitro.App.Tools.Notifications;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using Brivitro.App.Helpers.Enums;
using Brivitro.Shared.Enums.DailogEnums;
using CsvHelper;
using Brivitro.Model.Data.Tables.Columns;
using Humanizer;
using Brivitro.TableauConnector.Models;
using Brivitro.TableauConnector;

namespace Brivitro.App.Data.TableauReporting
{
    internal partial class SynchronizeTableauReporting : SynchronizeDatabaseQuery, ISynchronizeDatabase
    {
        /// <summary>
        /// Returns usage and viewer rows, or null after reporting any failure. When
        /// lastImportedUsageDate is given, only events from that day onward are read.
        /// </summary>
        public override ReportsUsageContainer GetReportsUsage(DateOnly? lastImportedUsageDate, List<BaseDataObject> reportLikeObjectsInDB)
        {
            // The file name is fixed, so every call writes to the same temp path, and the finally
            // block removes it.
            var hyperFileName = "TableauReporting-ReportsUsage-TS_Events.hyper";
            var hyperFilePath = Path.Combine(FilesHelper.GetDefaultTempDirectory().FullName, hyperFileName);
            // Takes the key of the first datasource whose name is exactly "TS Events". If there is
            // none, FirstOrDefault yields null.
            string datasourceId = DatasourcesWithProjectReferences.Where(x => x.Value.Name == "TS Events").Select(x => x.Key).FirstOrDefault();

            try
            {
                // Failures detected here are raised as TableauException, so the first catch shows
                // them with their own message.
                if (datasourceId.IsNullOrEmpty())
                {
                    throw new TableauException($"Id of TS Events datasource was not found." + 
                        $"{Environment.NewLine}{Environment.NewLine}" +
                        $"Check if your account have access to TS Events datasource.");
                }

                // Maps view LUIDs to view info. Events whose LUID has no entry are dropped in both
                // aggregations below.
                var viewsLuidsToIdsMapping = TableauClient.GetViewsByLuids(TableauConnection);

                var tsEventsDataSourceZipBytes = TableauClient.GetDataSourceBytes(TableauConnection, datasourceId);

                if (tsEventsDataSourceZipBytes.IsNullOrEmpty())
                {
                    throw new TableauException($"TS Events datasource .tdsx file was not retrieved from API." +
                        $"{Environment.NewLine}{Environment.NewLine}" +
                        $"Check if your account have access to TS Events datasource.");
                }

                // The extracted .hyper file is written to hyperFilePath, which the Hyper
                // connection below opens.
                if (!HyperApiHelper.TryExtractHyperFileFromZipArchive(tsEventsDataSourceZipBytes, hyperFilePath))
                {
                    throw new TableauException($".hyper file was not extracted from .tdsx TS Events datasource file.");
                }

                // A configured hyperd folder takes precedence. Only when none is configured are
                // the application subdirectories searched for hyperd.exe.
                var hyperdFolderPath = ImportConfigHelper.GetTableauHyperServerFolderPath();
                if (string.IsNullOrEmpty(hyperdFolderPath))
                {
                    hyperdFolderPath = FilesHelper.FindFileLocationInBrivitroSubdirectories("hyperd.exe", "TableauImportHelpers");

                    if (string.IsNullOrEmpty(hyperdFolderPath))
                    {
                        throw new TableauException($"Hyperd.exe file was not downloaded.");
                    }
                }

                var eventRows = new List<EventRow>();

                // Points Hyper's log_dir at the same folder that holds hyperd.
                var parameters = new Dictionary<string, string>
                {
                    { "log_dir", hyperdFolderPath }
                };

                // The connection is disposed inside this block, so it closes before the process
                // shuts down.
                using (var hyperProcess = new HyperProcess(hyperdFolderPath, Telemetry.DoNotSendUsageDataToTableau, null, parameters))
                {
                    var query =
                        $$"""
                          SELECT
                            project_name,
                            site_name,
                            actor_user_id,
                            event_date,
                            item_luid,
                            item_type,
                            item_name,
                            workbook_name
                          FROM "public"."Extract"
                          WHERE event_name = 'Access View'
                          """;

                    // The bound is inclusive from midnight of the given day, formatted with the
                    // invariant culture. Events of the last imported day are therefore read again.
                    if (lastImportedUsageDate != null)
                    {
                        query += $" AND event_date >= " +
                            $"'{lastImportedUsageDate.Value.ToDateTime(TimeOnly.MinValue).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)}'";
                    }

                    using (var connection = new Connection(hyperProcess.Endpoint, hyperFilePath))
                    {
                        // Each returned row is converted with EventRow.FromArray. A null result
                        // leaves eventRows empty, and empty lists are returned.
                        Result result = connection.ExecuteQuery(query);
                        if (result != null)
                        {
                            while (result.NextRow())
                            {
                                eventRows.Add(EventRow.FromArray(result.GetValues()));
                            }
                        }
                    }
                }

                // Aggregation runs in two stages: per view and day, then per workbook and day.
                // Example: on one day user A opens view 1 twice and user B opens view 2 of the
                // same workbook once. This gives view rows of 2 views/1 viewer and 1 view/1
                // viewer. The workbook row then has 3 views and 2 viewers, because the viewer sets
                // are unioned, not summed.
                var reportsUsageRows = eventRows.GroupBy(eventRow => (eventRow.ItemLuid, eventRow.EventDate))
                    .Select(eventRowGroup =>
                    {
                        // A HashSet keeps each user once, so repeat views by the same user count
                        // toward NumViews but not NumViewers.
                        var distinctViewersIds = eventRowGroup.Select(eventRow => eventRow.ActorUserID).ToHashSet();

                        // An unknown LUID yields null, and the Where below removes it.
                        if (!viewsLuidsToIdsMapping.TryGetValue(eventRowGroup.Key.ItemLuid, out var viewInfo))
                            return null;

                        // StartDate and EndDate are the same, so each row covers one day. The
                        // final rows use the workbook id alone as ReportExternalId.
                        return new TableauViewReportUsageMetricsRow()
                        {
                            WorkbookId = viewInfo.Workbook.Id,
                            ReportExternalId = $"{viewInfo.Workbook.Id}.{viewInfo.Id}",
                            NumViews = eventRowGroup.Count(),
                            NumViewers = distinctViewersIds.Count(),
                            ViewersIds = distinctViewersIds,
                            StartDate = eventRowGroup.Key.EventDate,
                            EndDate = eventRowGroup.Key.EventDate,
                        };
                    })
                    .Where(reportUsageMetricsRow => reportUsageMetricsRow != null 
                        && !reportUsageMetricsRow.WorkbookId.IsNullOrEmpty() 
                        && !reportUsageMetricsRow.ReportExternalId.IsNullOrEmpty())
                    .ToList()
                    .GroupBy(reportUsageMetricsRow => (reportUsageMetricsRow.WorkbookId, reportUsageMetricsRow.StartDate))
                    .Select(reportUsageMetricsRowGroup => new ReportUsageMetricsRow()
                    {
                        ReportExternalId = reportUsageMetricsRowGroup.Key.WorkbookId,
                        NumViews = reportUsageMetricsRowGroup.Sum(reportsUsageMetricsRow => reportsUsageMetricsRow.NumViews),
                        NumViewers = reportUsageMetricsRowGroup.SelectMany(reportsUsageMetricsRow => reportsUsageMetricsRow.ViewersIds).ToHashSet().Count(),
                        StartDate = reportUsageMetricsRowGroup.Key.StartDate,
                        EndDate = reportUsageMetricsRowGroup.Key.StartDate,
                    })
                    .ToList();

                // Viewer rows take the latest view date per user and view, then the latest per
                // user and workbook. Example: a user's last views of two views in one workbook on
                // days 3 and 7 give one row dated day 7.
                var reportsViewersRows = eventRows.GroupBy(eventRow => (eventRow.ActorUserID, eventRow.ItemLuid))
                    .Select(eventRowGroup =>
                    {
                        if (!viewsLuidsToIdsMapping.TryGetValue(eventRowGroup.Key.ItemLuid, out var viewInfo))
                            return null;

                        // UserExternalId is the string form of ActorUserID, which also serves as
                        // the key of the second grouping.
                        return new TableauViewReportViewerRow()
                        {
                            WorkbookId = viewInfo.Workbook.Id,
                            ReportExternalId = $"{viewInfo.Workbook.Id}.{viewInfo.Id}",
                            UserExternalId = eventRowGroup.Key.ActorUserID.ToString(),
                            LastReportViewedDate = eventRowGroup.Select(eventRow => eventRow.EventDate).Max(),
                        };
                    })
                    .Where(reportViewerRow => reportViewerRow != null
                        && !reportViewerRow.WorkbookId.IsNullOrEmpty()
                        && !reportViewerRow.ReportExternalId.IsNullOrEmpty())
                    .ToList()
                    .GroupBy(reportViewerRow => (reportViewerRow.WorkbookId, reportViewerRow.UserExternalId))
                    .Select(reportViewerRowGroup => new ReportViewerRow()
                    {
                        ReportExternalId = reportViewerRowGroup.Key.WorkbookId,
                        UserExternalId = reportViewerRowGroup.Key.UserExternalId,
                        LastReportViewedDate = reportViewerRowGroup.Select(reportViewerRow => reportViewerRow.LastReportViewedDate).Max(),
                    })
                    .ToList();

                // Both lists may be empty when no events match or no view LUID is known.
                return new ReportsUsageContainer(reportsUsageRows, reportsViewersRows);
            }
            catch (TableauException tableauException)
            {
                // Shows the TableauException text as detail under a fixed caption, and the import
                // goes on without usage.
                ExceptionHandler?.ShowMessageBox(ProgressManager,
                    $"Reports usage will not be imported.",
                    "Reports usage import error",
                    MessageBoxButtonsEnum.MessageBoxButtons.Ok, 
                    MessageBoxIconEnum.MessageBoxIcon.CriticalError, 
                    tableauException.Message);
                return null;
            }
            catch (Exception ex)
            {
                // Any other exception goes to the generic handler with the shared
                // errorMessageCaption.
                ExceptionHandler?.Handle(ex, $"Reports usage will not be imported.", errorMessageCaption, ProgressManager);
                return null;
            }
            finally
            {
                // Runs on every exit path, including the early throws before the file exists.
                // File.Delete does not throw for a missing file.
                File.Delete(hyperFilePath);
            }
        }

        /// <summary>
        /// Returns a result built with true without running the query or reading the objects. The
        /// relation, trigger, unique constraint and dependency overrides below do the same.
        /// </summary>
        public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize, bool canReadParameters = true)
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

        public override DependenciesSynchronizationResult GetDependencies(string query)
        {
            return new DependenciesSynchronizationResult(true);
        }

        /// <summary>
        /// Returns null for a null source, otherwise a Host row and a Port row.
        /// </summary>
        public IList<IConnectionDetailRow> GetPropertiesOfDataSource(DatabaseServer dataSource)
        {
            var details = new List<IConnectionDetailRow>();
            if (dataSource == null) return null;

            // An empty host name is stored as a null value rather than an empty string.
            var host = new Model.Data.LinkedSources.ConnectionDetailRowBase()
            {
                Property = "Host",
                Value = !String.IsNullOrEmpty(dataSource.HostName) ? dataSource.HostName : null
            };
            details.Add(host);
            // A port of "-1" is shown as "default"; any other value is copied as is.
            var port = new Model.Data.LinkedSources.ConnectionDetailRowBase()
            {
                Property = "Port",
                Value = dataSource.Port == "-1" ? "default" : dataSource.Port
            };
            details.Add(port);

            return details;
        }

        /// <summary>
        /// The match is case-insensitive and checks in order. The string must contain "sql". Then
        /// "my" gives MySql ("MySQL"), "postgre" gives PostgreSql ("PostgreSQL"), and anything
        /// else, such as "sqlserver", gives SqlServer. "postgres" alone lacks "sql" and returns
        /// null.
        /// </summary>
        public SqlLanguage? GetConnectionType(string connection)
        {
            if (connection == null) return null;
            if (!connection.ToLower().Contains("sql")) return null;
            return connection.ToLower().Contains("my") ? SqlLanguage.MySql :
                connection.ToLower().Contains("postgre") ? SqlLanguage.PostgreSql : SqlLanguage.SqlServer;
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "MySQL" or any unlisted type returns null.
        /// </summary>
        public SqlLanguage? GetCustomSQLDialect(string connectionType)
        {
            if(connectionType == null) return null;

            switch (connectionType)
            {
                case "sqlserver":
                case "azure_sql_dw":
                case "bigquery": return SqlLanguage.SqlServer;
                case "aurora":
                case "memsql":
                case "mariadb":
                case "mysql": return SqlLanguage.MySql;
                case "postgres":
                case "redshift": return SqlLanguage.PostgreSql;
                case "oracle": return SqlLanguage.Oracle;
                default: return null;
            }
        }
        /// <summary>
        /// Returns the DatabaseId of every documentation whose host and name equal the given ones,
        /// ignoring case. If either input is empty, the result is empty.
        /// </summary>
        private IEnumerable<int> GetDocumentationsIds(List<DocumentationObject> documentations, string host, string databaseName)
        {
            if (host.IsNullOrEmpty() || databaseName.IsNullOrEmpty())
                return Array.Empty<int>();

            // The Where/Select is lazy, so the list is scanned each time the result is enumerated.
            return documentations
                .Where(db => db.Host != null && db.Host.Equals(host, StringComparison.InvariantCultureIgnoreCase)
                && db.Name != null && db.Name.Equals(databaseName, StringComparison.InvariantCultureIgnoreCase))
                .Select(doc => doc.DatabaseId);
        }
    }
}
