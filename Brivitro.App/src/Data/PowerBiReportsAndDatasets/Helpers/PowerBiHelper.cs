
/*
 * Static helpers for importing Power BI workspaces, datasets, dataflows and reports. They build
 * service clients from the synchronize parameters' connection and filter the import database's
 * table rows into datasets, dataset tables, dataflows and reports. They also derive the dotted
 * external identifiers and linked source names that lineage matching compares. Report content
 * comes from exporting a report, classifying the HTTP response found by reflection on the returned
 * stream, and deserializing paginated (RDL) XML with the serializer matching its schema namespace.
 * The class holds no state, and most failures yield null or empty results rather than exceptions.
 */
using Autofac;
using Autofac.Features.OwnedInstances;
using Brivitro.Import.Interfaces;
using Microsoft.AnalysisServices.AdomdClient;
using Microsoft.PowerBI.Api;
using Brivitro.MicrosoftModel.PowerBiModel.Extensions;
using Brivitro.MicrosoftModel.SSRSModel;
using Brivitro.MicrosoftModel.SSRSModel.Models.Reports;
using Brivitro.Model.Data.Tables.Tables;
using Microsoft.PowerBI.Api.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;
using DatasetDatasource = Microsoft.PowerBI.Api.Models.Datasource;
using Microsoft.Rest;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Import.Models;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Log.Error;
using Parsers.Domain;

namespace Brivitro.App.Data.PowerBiReportsAndDatasets.Helpers;

public static class PowerBiHelper
{
    public static PowerBIClient GetPowerBIClient(ISynchronizeParameters synchronizeParameters)
    {
        return CommandsWithTimeout.PowerBiService(synchronizeParameters.Connection);
    }

    public static AdomdConnection GetAdomdClient(ISynchronizeParameters synchronizeParameters, string workspaceName, string datasetName)
    {
        return CommandsWithTimeout.AdomdService(synchronizeParameters.Connection, workspaceName, datasetName);
    }

    public static AdomdConnection GetAdomdClient(ISynchronizeParameters synchronizeParameters, string workspaceName)
    {
        return CommandsWithTimeout.AdomdService(synchronizeParameters.Connection, workspaceName);
    }

    /// <summary>
    /// Lists every group the client can see and takes the first whose Name equals workspaceName by
    /// exact, case-sensitive comparison. A name differing only in letter case is not found and
    /// raises the ArgumentException.
    /// </summary>
    public static Guid GetWorkspaceId(string workspaceName, ISynchronizeParameters synchronizeParameters)
    {
        Microsoft.PowerBI.Api.Models.Group group = GetPowerBIClient(synchronizeParameters).Groups.GetGroups().Value.FirstOrDefault(group => group.Name.Equals(workspaceName));
        if (group is not null)
            return group.Id;
        else
            throw new ArgumentException("Workspace of a name " + workspaceName + " does not exists!");
    }

    /// <summary>
    /// The lineage filters below all work on Dataset rows and tell dataflows apart only by whether
    /// a row's ExternalId appears among the string forms of the given dataflows' ObjectIds. The
    /// match is exact and case-sensitive, so ExternalId must be stored in the same text form as
    /// ObjectId.ToString().
    /// </summary>
    public static IEnumerable<ObjectRow> GetDatasetsFromSynchronizeParametersForLineage(ISynchronizeParameters synchronizeParameters, List<Dataflow> dataflows)
    {
        // A HashSet keeps the membership test constant-time per row instead of rescanning the
        // dataflow list for every table row.
        var dataflowIds = new HashSet<string>(dataflows.Select(y => y.ObjectId.ToString()));
        // The result is a deferred LINQ query: the filter runs only when the caller enumerates it,
        // and each enumeration sees TableRows as it is at that moment.
        return synchronizeParameters.ImportDatabaseRow.TableRows
            .Where(x => x.ObjectTypeValue is Shared.Enums.SharedObjectTypeEnum.ObjectType.Dataset &&
                        x.Subtype is Shared.Enums.SharedObjectSubtypeEnum.ObjectSubtype.PowerBIDataset &&
                        !dataflowIds.Contains(x.ExternalId));
    }

    /// <summary>
    /// Same dataflow exclusion as the dataset filter above, but keeps PowerBITable rows, the tables
    /// belonging to datasets.
    /// </summary>
    public static IEnumerable<ObjectRow> GetDatasetTablesFromSynchronizeParametersForLineage(ISynchronizeParameters synchronizeParameters, List<Dataflow> dataflows)
    {
        var dataflowIds = new HashSet<string>(dataflows.Select(y => y.ObjectId.ToString()));
        return synchronizeParameters.ImportDatabaseRow.TableRows
            .Where(x => x.ObjectTypeValue is Shared.Enums.SharedObjectTypeEnum.ObjectType.Dataset &&
                        x.Subtype is Shared.Enums.SharedObjectSubtypeEnum.ObjectSubtype.PowerBITable &&
                        !dataflowIds.Contains(x.ExternalId));
    }

    /// <summary>
    /// No subtype condition here, so both PowerBIDataset and PowerBITable rows pass, as long as
    /// they are not dataflows.
    /// </summary>
    public static IEnumerable<ObjectRow> GetDatasetsFromSynchronizeParametersForReportLineage(ISynchronizeParameters synchronizeParameters, List<Dataflow> dataflows)
    {
        var dataflowIds = new HashSet<string>(dataflows.Select(y => y.ObjectId.ToString()));
        return synchronizeParameters.ImportDatabaseRow.TableRows
            .Where(x => x.ObjectTypeValue is Shared.Enums.SharedObjectTypeEnum.ObjectType.Dataset &&
                        !dataflowIds.Contains(x.ExternalId));
    }

    /// <summary>
    /// Inverse of the dataset filter: keeps PowerBIDataset rows whose ExternalId does match a
    /// dataflow ObjectId.
    /// </summary>
    public static IEnumerable<ObjectRow> GetDataflowsFromSynchronizeParametersForLineage(ISynchronizeParameters synchronizeParameters, List<Dataflow> dataflows)
    {
        var dataflowIds = new HashSet<string>(dataflows.Select(y => y.ObjectId.ToString()));
        return synchronizeParameters.ImportDatabaseRow.TableRows
             .Where(x => x.ObjectTypeValue is Shared.Enums.SharedObjectTypeEnum.ObjectType.Dataset &&
                         x.Subtype is Shared.Enums.SharedObjectSubtypeEnum.ObjectSubtype.PowerBIDataset &&
                         dataflowIds.Contains(x.ExternalId));
    }

    /// <summary>
    /// Returns every Dataset row, dataflows included, since no dataflow list is consulted.
    /// </summary>
    public static IEnumerable<ObjectRow> GetDatasetsAndDataflowsFromSynchronizeParametersForLineage(ISynchronizeParameters synchronizeParameters)
    {
        return synchronizeParameters.ImportDatabaseRow.TableRows
             .Where(x => x.ObjectTypeValue is Shared.Enums.SharedObjectTypeEnum.ObjectType.Dataset);
    }

    public static IEnumerable<ObjectRow> GetDatasetsFromSynchronizeParametersForLinkedSources(ISynchronizeParameters synchronizeParameters)
    {
        return synchronizeParameters.ImportDatabaseRow.TableRows
            .Where(x => x.ObjectTypeValue is Shared.Enums.SharedObjectTypeEnum.ObjectType.Dataset);
    }

    /// <summary>
    /// Only reports whose SynchronizeState is RestorationNeeded are returned; reports in any other
    /// state are left out.
    /// </summary>
    public static IEnumerable<ObjectRow> GetReportsFromSynchronizeParametersForLineage(ISynchronizeParameters synchronizeParameters)
    {
        return synchronizeParameters.ImportDatabaseRow.TableRows
            .Where(x => x.ObjectTypeValue is Shared.Enums.SharedObjectTypeEnum.ObjectType.Report &&
                        x.SynchronizeState is Shared.Enums.SynchronizeStateEnum.SynchronizeState.RestorationNeeded);
    }

    /// <summary>
    /// Null or empty input returns null. A colon is looked for before a semicolon, so "srv:1433;db"
    /// gives "srv", and "srv;db" also gives "srv". A separator at index 0 is ignored because the
    /// checks require an index above 0, so ":x;y" falls through to the semicolon and gives ":x".
    /// </summary>
    public static string TruncateServerDetailAtColon(string serverDetail)
    {
        if (string.IsNullOrEmpty(serverDetail)) return null;
        if (serverDetail.Contains(':'))
        {
            var servers = serverDetail.IndexOf(':');
            if (servers > 0)
                return serverDetail.Substring(0, servers);
        }
        if (serverDetail.Contains(';'))
        {
            var db = serverDetail.IndexOf(';');
            if (db > 0)
                return serverDetail.Substring(0, db);
        }
        return serverDetail;
    }

    /// <summary>
    /// Returns an empty list when any input is missing. Otherwise it looks up catalogued tables by
    /// host and database name, first with serverDetail (typically the truncated form) and, only if
    /// that finds nothing, again with originalServerDetail.
    /// </summary>
    public static List<TableByDatabaseIdObject> GetDatasetDataSourceTables(string serverDetail, string originalServerDetail, DatasourceConnectionDetails connectionDetails, string datasetExternalId)
    {
        if (string.IsNullOrEmpty(serverDetail) || string.IsNullOrEmpty(originalServerDetail) || connectionDetails is null || datasetExternalId is null)
            return new List<TableByDatabaseIdObject>();

        // The unit of work is an owned instance, so leaving the using block disposes it. The
        // returned list is built before that happens.
        using (var connectedRepositoriesBundleOwned = App.StaticData.ConcurrentUnitOfWorkFactory.Create())
        {
            List<TableByDatabaseIdObject> tableList = connectedRepositoriesBundleOwned.Value.Table.GetTablesByDatabaseHostAndName(serverDetail, connectionDetails.Database, null, false);
            if (tableList.Count == 0)
                tableList = connectedRepositoriesBundleOwned.Value.Table.GetTablesByDatabaseHostAndName(originalServerDetail, connectionDetails.Database, null, false);
            return tableList;
        }
    }

    /// <summary>
    /// ConnectionDetails is round-tripped through JSON so the connection detail row factory can
    /// parse it. A null datasource or null details yield an empty list.
    /// </summary>
    public static List<IConnectionDetailRow> PrepareConnectionDetails(Microsoft.PowerBI.Api.Models.Datasource datasource)
    {
        if (datasource?.ConnectionDetails is null)
            return new List<IConnectionDetailRow>();

        return ConnectionDetailRowBase.FromJson(JsonConvert.SerializeObject(datasource.ConnectionDetails)).ToList();
    }

    public static SqlLanguage? MapDatasourceTypeToSqlLanguage(string datasourceType)
    {
        if (string.IsNullOrWhiteSpace(datasourceType))
            return null;

        // Input is trimmed and lower-cased, and "sql" is renamed to "tsql" before parsing, so "
        // SQL " parses as the tsql member if SqlLanguage defines one. Parsing ignores case.
        // Numeric text such as "2" is also accepted by Enum.TryParse.
        var normalized = datasourceType.Trim().ToLowerInvariant();
        normalized = normalized == "sql" ? "tsql" : normalized;

        if (Enum.TryParse<SqlLanguage>(normalized, true, out var parsed))
            return parsed;

        return null;
    }

    public static string GetTimeoutMessage(int count, string objects)
    {
        return $"Timeout occurred during import of {count} {objects}. Please try again later.";
    }

    public static string GetJsonReaderExceptionMessage(int count, string objects)
    {
        return $"JsonReaderException occurred while processing {count} {objects}. Please contact with Brivitro.";
    }

    /// <summary>
    /// Only paginated (XML) reports produce contents. A pbix export, an unrecognized response, an
    /// unknown schema namespace or any exception all end in null, because the catch swallows
    /// errors.
    /// </summary>
    public static async Task<ReportContents> GetReportContentsAsync(Microsoft.PowerBI.Api.Models.Report report, PowerBIClient client, Guid workspaceId)
    {
        try
        {
            using (var reportStream = client.Reports.ExportReportInGroup(workspaceId, report.Id))
            {
                ReportContents reportContents = null;
                // report.Id is passed only so a failure inside the reader can be logged against
                // this report.
                var (type, pbixData) = await ReadContentFromStreamAsync(reportStream, report.Id);
                if (type is null)
                    return null;

                if (type.Equals("xml"))
                {
                    var xmlDocument = new XmlDocument();
                    xmlDocument.LoadXml(pbixData.LayoutString);

                    // The root element's namespace selects the 2010 or the 2016 report definition
                    // serializer. Namespace comparison ignores case, and any other namespace
                    // leaves reportContents null.
                    if (xmlDocument.DocumentElement.NamespaceURI.Equals("http://schemas.microsoft.com/sqlserver/reporting/2010/01/reportdefinition", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The parsed document's OuterXml is fed back through a StringReader
                        // because XmlSerializer deserializes from a reader, not from an
                        // XmlDocument.
                        using (StringReader xmlStringReader = new StringReader(xmlDocument.OuterXml))
                        {
                            var reportsSerializer = new XmlSerializer(typeof(ReportContents2010));
                            reportContents = reportsSerializer.Deserialize(xmlStringReader) as ReportContents2010;
                        }
                    }

                    if (xmlDocument.DocumentElement.NamespaceURI.Equals("http://schemas.microsoft.com/sqlserver/reporting/2016/01/reportdefinition", StringComparison.InvariantCultureIgnoreCase))
                    {
                        using (StringReader xmlStringReader = new StringReader(xmlDocument.OuterXml))
                        {
                            var reportsSerializer = new XmlSerializer(typeof(ReportContents2016));
                            reportContents = reportsSerializer.Deserialize(xmlStringReader) as ReportContents2016; ;
                        }
                    }

                    return reportContents;
                }
            }
        }
        catch (Exception)
        {
        }

        return null;
    }

    /// <summary>
    /// Returns a tuple whose Type is "pbix", "xml" or null. The export stream gives no public
    /// access to its HTTP response, so the private "_response" field is read by reflection. If the
    /// stream type lacks that field, the result is (null, null).
    /// </summary>
    public static async Task<(string Type, Brivitro.MicrosoftModel.PowerBiModel.Models.PbixReportData pbixData)> ReadContentFromStreamAsync(Stream reportStream, Guid reportGuid)
    {
        if (reportStream == null)
        {
            return (null, null);
        }

        try
        {
            var bindingFlags = BindingFlags.Instance | BindingFlags.NonPublic;
            var responseFieldType = reportStream?.GetType().GetField("_response", bindingFlags);
            if (responseFieldType != null)
            {
                var response = responseFieldType.GetValue(reportStream) as HttpResponseMessage;
                // A JSON body carries a download link instead of the file. The file is fetched
                // with a fresh HttpClient, which sends no Authorization header, and then parsed as
                // pbix.
                if (response?.Content?.Headers?.ContentType?.MediaType == "application/json")
                {
                    var linkToFileJson = Brivitro.MicrosoftModel.PowerBiModel.PbixExtractor.GetJsonReportData<Brivitro.MicrosoftModel.PowerBiModel.Models.ReportUrlJson>(reportStream);
                    if (linkToFileJson?.Url != null)
                    {
                        using var httpClient = new HttpClient();
                        Uri downloadUrl = new Uri(linkToFileJson.Url);
                        if (downloadUrl.IsAbsoluteUri)
                        {
                            using var reportContent = await httpClient.GetStreamAsync(downloadUrl);
                            var pbixData = Brivitro.MicrosoftModel.PowerBiModel.PbixExtractor.GetPbixReportData(reportContent);
                            return ("pbix", pbixData);
                        }
                    }
                }
                else if (response?.Content?.Headers?.ContentType?.MediaType == "application/zip")
                {
                    var pbixData = Brivitro.MicrosoftModel.PowerBiModel.PbixExtractor.GetPbixReportData(reportStream);
                    return ("pbix", pbixData);
                }
                else if (response?.Content?.Headers?.ContentType?.MediaType == "application/octet-stream")
                {
                    var pbixData = await Brivitro.MicrosoftModel.PowerBiModel.PbixExtractor.GetXmlReportDataAsync(reportStream);
                    return ("xml", pbixData);
                }
            }
            return (null, null);
        }
        catch (Exception e)
        {
            // Errors are logged with the report GUID and then swallowed, so callers see only the
            // (null, null) result.
            ErrorLog.WriteExecutionLog($"{Environment.NewLine}Exception for report: {reportGuid}" +
                $"Exception message: {e.Message}", null, null, 2, 1);
        }
        return (null, null);
    }

    /// <summary>
    /// A null datasource gives an empty string. Without a server name, the path (or empty) is
    /// returned. Otherwise server and database are joined with a dot, skipping empty parts: "srv"
    /// and "sales" give "srv.sales", and "srv" with no database gives "srv".
    /// </summary>
    public static string GetLinkedSourceName(DatasetDatasource datasource)
    {
        if (datasource is null)
            return string.Empty;

        var serverName = datasource?.ConnectionDetails?.Server;
        var databaseName = datasource?.ConnectionDetails?.Database;
        var pathName = datasource?.ConnectionDetails?.Path;

        if (serverName == null)
            return pathName ?? string.Empty;

        return string.Join(".", new[] { serverName, databaseName }.Where(s => !string.IsNullOrEmpty(s)));
    }

    /// <summary>
    /// Joins the dataset name and the report's ApiId with a dot, for example
    /// "Orders.&lt;ApiId&gt;". An empty name leaves only the ApiId.
    /// </summary>
    public static string GetMyExternalIdForRdlDatasets(DataSet dataset, ReportContents rdlDatasetContent)
    {
        return string.Join(".", new[] { dataset.Name, rdlDatasetContent.ApiId.ToString() }.Where(s => !string.IsNullOrEmpty(s)));
    }

    /// <summary>
    /// Returns an empty Root when no token is available or when the request times out or fails with
    /// an HTTP error. A JsonReaderException from deserializing the body is not caught and reaches
    /// the caller.
    /// </summary>
    public static Brivitro.MicrosoftModel.PowerBiModel.PBIDataflowFromApi.Root GetPbiDataflowFromApi(string dataflowId, ISynchronizeParameters synchronizeParameters, Guid workspaceId, HttpClient clientHttp, List<string> dataflowsWithTimeouts = null)
    {
        var tokenCredentials = CommandsWithTimeout.AzureToken(synchronizeParameters.ImportDatabaseRow.Connection);
        if (tokenCredentials is null)
            return new Brivitro.MicrosoftModel.PowerBiModel.PBIDataflowFromApi.Root();

        // The token is set on the passed client's DefaultRequestHeaders, so it also applies to
        // every later request through that same HttpClient.
        clientHttp.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", tokenCredentials);
        var apiUrl = new Uri($"https://api.powerbi.com/v1.0/myorg/groups/{workspaceId}/dataflows/{dataflowId}");
        try
        {
            // The call blocks synchronously on the async request and on reading the body.
            var response = clientHttp.GetAsync(apiUrl).GetAwaiter().GetResult();
            var json = response?.Content?.ReadAsStringAsync()?.Result;
            return JsonConvert.DeserializeObject<Brivitro.MicrosoftModel.PowerBiModel.PBIDataflowFromApi.Root>(json);
        }
        catch (TaskCanceledException e)
        {
            // An HttpClient timeout surfaces as a TaskCanceledException wrapping a
            // TimeoutException. Only then is the dataflow recorded, and only if the caller
            // supplied a list to collect timeouts.
            if (e.InnerException is TimeoutException && dataflowsWithTimeouts is not null)
            {
                dataflowsWithTimeouts.Add(dataflowId);
                ErrorLog.WriteExecutionLog(Environment.NewLine + "Timeout for dataflow: " + dataflowId, null, null, 2, 1);
            }
        }
        catch (HttpOperationException)
        {
        }
        catch (HttpRequestException)
        {
        }
        return new Brivitro.MicrosoftModel.PowerBiModel.PBIDataflowFromApi.Root();
    }

    /// <summary>
    /// Property names must match exactly. A missing property gives null. A string value gives its
    /// raw text, while an object or array value gives its JSON text.
    /// </summary>
    public static string GetJObjectValueSafely(JObject jObject, string propertyName)
    {
        if (jObject.TryGetValue(propertyName, out var value))
            return value.ToString();

        return null;
    }

    /// <summary>
    /// These overloads must all produce the same "&lt;ExternalId&gt;.&lt;Name&gt;.&lt;table&gt;"
    /// shape, for example "abc.Sales.Orders", so identifiers built from rows, API models or
    /// catalogued tables match one another.
    /// </summary>
    public static string GetDatasetTableExternalId(ObjectRow datasetMainObject, Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI.Tables table)
    {
        return $"{datasetMainObject.ExternalId}.{datasetMainObject.Name}.{table.Name}";
    }

    public static string GetDatasetTableExternalId(ObjectRow dataflowMainObject, Brivitro.MicrosoftModel.PowerBiModel.PBIDataflowFromApi.Entity table)
    {
        return $"{dataflowMainObject.ExternalId}.{dataflowMainObject.Name}.{table.Name}";
    }

    public static string GetDatasetTableExternalId(ObjectRow datasetMainObject, TableByDatabaseIdObject table)
    {
        return $"{datasetMainObject.ExternalId}.{datasetMainObject.Name}.{table.Name}";
    }

    public static string GetDatasetTableExternalId(ObjectRow matchingDataflowRow, string tableName)
    {
        return $"{matchingDataflowRow.ExternalId}.{matchingDataflowRow.Name}.{tableName}";
    }

    /// <summary>
    /// Uses the API dataset's Id and Name, so its result equals the row-based overloads only when a
    /// row's ExternalId and Name hold those same values.
    /// </summary>
    public static string GetDatasetTableExternalId(Microsoft.PowerBI.Api.Models.Dataset dataset, Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI.Tables table)
    {
        return $"{dataset.Id}.{dataset.Name}.{table.Name}";
    }

    /// <summary>
    /// Builds a DateTime with Kind Unspecified at midnight of the given date.
    /// </summary>
    public static DateTime StartOfDay(DateOnly date)
    {
        return new DateTime(date.Year, date.Month, date.Day, 0, 0, 0, 0);
    }

    /// <summary>
    /// Stops at 23:59:59.999, so the sub-millisecond ticks after it (up to 23:59:59.9999999) lie
    /// outside an inclusive range ending here.
    /// </summary>
    public static DateTime EndOfDay(DateOnly date)
    {
        return new DateTime(date.Year, date.Month, date.Day, 23, 59, 59, 999);
    }
}
