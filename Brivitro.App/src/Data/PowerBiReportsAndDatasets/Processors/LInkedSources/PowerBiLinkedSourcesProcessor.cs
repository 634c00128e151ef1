/*
 * Builds LinkedSourceRow records that describe where Power BI datasets, dataflows and paginated
 * (RDL) report datasets read their data from. The dataset and dataflow entry points fetch
 * datasources from the Power BI API and pass each one to ProcessDataSource. ProcessDataSource
 * tries a chain of lookups against the documented databases in the lineage context: server plus
 * database, then path, then a Fabric server, then an Oracle SID, then a Databricks host. It builds
 * a database-typed row tied to the first matched id, or a website-typed row with no database. RDL
 * data sources are matched from their connection strings instead. The structures field caches
 * structure tables across calls on one instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Brivitro.App.Data.PowerBi;
using Brivitro.App.Data.PowerBiReportsAndDatasets.Helpers;
using Brivitro.App.Helpers.DataLineage;
using Brivitro.App.Helpers.LinkedSources;
using static Brivitro.App.StaticData;
using Brivitro.App.Tools.Exceptions;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.MicrosoftModel.SSRSModel.Models.Reports;
using Brivitro.Shared.Enums;
using Microsoft.PowerBI.Api;
using Microsoft.PowerBI.Api.Models;
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Parsers.Domain;

namespace Brivitro.App.Data.PowerBiReportsAndDatasets.Processors.LinkedSources;

public class PowerBiLinkedSourcesProcessor
{
    private readonly SynchronizePowerBi synchronizePowerBi;
    private readonly ISynchronizeParameters synchronizeParameters;
    /// <summary>
    /// Null until a server-only lookup misses; it is loaded from the global UnitOfWork and reloaded
    /// on later misses while it is still empty.
    /// </summary>
    private List<TableObject> structures;

    public PowerBiLinkedSourcesProcessor(SynchronizePowerBi synchronizePowerBi, ISynchronizeParameters synchronizeParameters)
    {
        this.synchronizePowerBi = synchronizePowerBi;
        this.synchronizeParameters = synchronizeParameters;
    }

    /// <summary>
    /// Returns an empty list for null input or a missing import database id; on failure, it returns
    /// the rows gathered before the error.
    /// </summary>
    internal List<LinkedSourceRow> ProcessDatasetsLinkedSources(ObjectRow dataset, DataLineageContext dataLineageContext)
    {
        var linkedSources = new List<LinkedSourceRow>();

        if (dataset is null || dataLineageContext is null || synchronizeParameters?.ImportDatabaseRow?.Id is null)
            return linkedSources;

        try
        {
            var client = PowerBiHelper.GetPowerBIClient(synchronizeParameters);
            var datasources = synchronizePowerBi.GetDatasetDatasources(synchronizePowerBi.WorkspaceId, dataset.ExternalId, client);

            if (datasources?.Value is null)
                return linkedSources;

            foreach (var datasource in datasources.Value)
            {
                var linkedSource = ProcessDataSource(datasource, dataLineageContext);

                // Datasources that produce null or a row with a blank name are dropped.
                if (!string.IsNullOrWhiteSpace(linkedSource?.Name))
                    linkedSources.Add(linkedSource);
            }
        }
        catch (HttpOperationException e) when (e.Response.StatusCode == HttpStatusCode.NotFound)
        {
            // A 404 from the Power BI API ends the loop quietly, with the rows gathered so far.
            return linkedSources;
        }
        catch (Exception e)
        {
            // Any other error is reported through the general handler, and processing still
            // returns the partial list.
            GeneralExceptionHandling.Handle(e, "Error while processing Power Bi datasets for linked sources.");
        }

        return linkedSources;
    }

    private LinkedSourceRow ProcessDataSource(Datasource datasource, DataLineageContext dataLineageContext)
    {
        if (datasource is null || dataLineageContext is null || synchronizeParameters?.ImportDatabaseRow is null)
            return null;

        // Without connection details there is nothing to describe, so the method returns null and
        // the caller drops the datasource.
        var connectionDetails = PowerBiHelper.PrepareConnectionDetails(datasource);
        if (connectionDetails.IsNullOrEmpty())
            return null;

        var serverDetail = datasource?.ConnectionDetails?.Server;
        var databaseDetail = datasource?.ConnectionDetails?.Database;
        var path = datasource?.ConnectionDetails?.Path;
        var kind = datasource?.ConnectionDetails?.Kind;
        // Each later lookup runs only if every earlier one found no documentation ids, so the
        // first one that succeeds decides the result.
        var documentationsIds = GetDocumentationsIdsForDatasets(serverDetail, databaseDetail, dataLineageContext);

        if (documentationsIds.IsNullOrEmpty() 
            && !string.IsNullOrWhiteSpace(path))
        {
            documentationsIds = GetDocumentationsIdsForDatasets(path, dataLineageContext);
        }

        if (documentationsIds.IsNullOrEmpty()
            && !string.IsNullOrWhiteSpace(serverDetail)
            && serverDetail.Contains("fabric", StringComparison.OrdinalIgnoreCase))
        {
            // A server containing "fabric" is matched on the server alone, because the
            // server-plus-database lookup already failed.
            documentationsIds = GetDocumentationsIdsForDatasets(serverDetail, dataLineageContext);
        }

        // Case for parametrized data source when full connection lineage can't be defined, only with sid.
        if (documentationsIds.IsNullOrEmpty()
            && !string.IsNullOrWhiteSpace(serverDetail)
            && string.Equals(datasource.DatasourceType, "Oracle", StringComparison.OrdinalIgnoreCase))
        {
            documentationsIds = PowerBiRegexHelper.ExtractDocumentationIdWithSid(serverDetail, dataLineageContext);
        }

        // Handling scenario when metadata has both "Databricks" (start) and "Databricks.Catalogs" (full)
        if (documentationsIds.IsFieldNotEmpty()
            && !string.IsNullOrWhiteSpace(path)
            && !string.IsNullOrWhiteSpace(kind)
            && kind.Contains("Databricks", StringComparison.OrdinalIgnoreCase))
        {
            // This runs only when ids were already found; the host lookup's result then replaces
            // them, and a path that is not valid JSON leaves the earlier ids in place.
            try
            {
                var databricksCatalogsPaths = JObject.Parse(datasource.ConnectionDetails.Path);
                if (databricksCatalogsPaths.TryGetValue("host", out JToken hostValue) && hostValue is not null)
                {
                    var from = hostValue.ToString();
                    if (!from.StartsWith("https://"))
                    {
                        from = "https://" + from;
                    }
                    documentationsIds = GetDocumentationsIdsForDatasets(from, dataLineageContext);
                }
            }
            catch (JsonReaderException)
            {
            }
        }
        SqlLanguage? sqlLanguage = null;
        if (datasource is not null)
            sqlLanguage = PowerBiHelper.MapDatasourceTypeToSqlLanguage(datasource.DatasourceType);

        // When the datasource type maps to nothing or only to the mashup language, the dialect
        // comes from the first matched database; with no match, FirstOrDefault gives 0.
        if (!sqlLanguage.HasValue || (sqlLanguage.HasValue && sqlLanguage.Value == SqlLanguage.PowerBiMashup))
        {
            // fallback when we don't know PowerBiDatasetConnectionType (only PowerBiMashup).
            sqlLanguage = SqlDialectHelper.GetSqlDialectByDatabaseId(documentationsIds.FirstOrDefault());
        }

        var linkedSourceName = PowerBiHelper.GetLinkedSourceName(datasource);

        if (!documentationsIds.IsNullOrEmpty())
        {
            // Only the first matched documentation id becomes the source database, and any further
            // matches are ignored.
            var linkedSource = new LinkedSourceRow(
                linkedSourceName,
                synchronizeParameters.ImportDatabaseRow.IdValue,
                UserTypeEnum.UserType.Database,
                sqlLanguage,
                connectionDetails,
                sourceDatabaseId: documentationsIds.FirstOrDefault());

            return LinkedSourcesHelper.RemoveSensitiveData(linkedSource);
        }

        // With no matched database, the row is typed Website with no dialect but keeps its name
        // and connection details.
        var linkedSourceWithoutDatabase = new LinkedSourceRow(
            linkedSourceName,
            synchronizeParameters.ImportDatabaseRow.IdValue,
            UserTypeEnum.UserType.Website,
            null,
            connectionDetails);

        return LinkedSourcesHelper.RemoveSensitiveData(linkedSourceWithoutDatabase);
    }

    /// <summary>
    /// If server plus database finds nothing, it retries with the server from
    /// TruncateServerDetailAtColon; a blank result there gives an empty array.
    /// </summary>
    private IEnumerable<int> GetDocumentationsIdsForDatasets(string server, string database, DataLineageContext dataLineageContext)
    {
        var result = PowerBiLineagesHelper.GetDocumentationsIds(dataLineageContext.DatabasesList, server, database);
        if (result.IsNullOrEmpty())
        {
            var truncatedServer = PowerBiHelper.TruncateServerDetailAtColon(server);
            if (string.IsNullOrWhiteSpace(truncatedServer))
                return Array.Empty<int>();

            result = PowerBiLineagesHelper.GetDocumentationsIds(dataLineageContext.DatabasesList, truncatedServer, database);
        }

        return result;
    }

    /// <summary>
    /// Same as the overload that takes a database, but it has a third fallback: a structure whose
    /// Location equals the untruncated server, ignoring case, supplies its DatabaseId.
    /// </summary>
    private IEnumerable<int> GetDocumentationsIdsForDatasets(string server, DataLineageContext dataLineageContext)
    {
        var result = PowerBiLineagesHelper.GetDocumentationsIds(dataLineageContext.DatabasesList, server).ToList();
        if (result.IsNullOrEmpty())
        {
            var truncatedServer = PowerBiHelper.TruncateServerDetailAtColon(server);
            if (string.IsNullOrWhiteSpace(truncatedServer))
                return Array.Empty<int>();

            result = PowerBiLineagesHelper.GetDocumentationsIds(dataLineageContext.DatabasesList, truncatedServer).ToList();
        }

        if (result.IsNullOrEmpty())
        {
            if (structures.IsNullOrEmpty())
            {
                // An empty result is not remembered, so every later miss queries again until some
                // structures exist.
                structures = UnitOfWork.Table.GetObjectsByObjectTypeForLinkedSources(SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Structure));
            }

            if (!structures.IsNullOrEmpty())
            {
                // Only the first matching structure counts, and one with a null DatabaseId adds
                // nothing.
                var structure = structures.FirstOrDefault(s => string.Equals(s.Location, server, StringComparison.OrdinalIgnoreCase));
                if (structure?.DatabaseId is int databaseId)
                {
                    result.Add(databaseId);
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Each named RDL data source gives one row; every row is typed Website, whether or not a
    /// database matched, and only a matched row carries a dialect, source database id and default
    /// schema.
    /// </summary>
    internal List<LinkedSourceRow> ProcessRdlDatasetsLinkedSource(ReportContents rdlDatasetContent, DataLineageContext dataLineageContext)
    {
        var linkedSources = new List<LinkedSourceRow>();
        foreach (DataSource dataSource in rdlDatasetContent.DataSources)
        {
            if (string.IsNullOrWhiteSpace(dataSource.Name))
                continue;

            // A null ConnectionProperties passes a null connection string to the parser.
            ConnectionDetails details = LinkedSourcesHelper.GetConnectionDetailsFromConnectionString(dataSource.ConnectionProperties?.ConnectString);
            var documentationsIds = PowerBiLineagesHelper.GetDocumentationsIds(dataLineageContext.DatabasesList, details);

            if (!documentationsIds.IsNullOrEmpty())
            {
                var dialect = SqlDialectHelper.GetSqlDialectByDatabaseId(documentationsIds.FirstOrDefault());
                var schema = GetSchemaByDocumentationId(dataLineageContext.DatabasesList, documentationsIds.FirstOrDefault());

                LinkedSourceRow linkedSourceWithDatabase = new LinkedSourceRow(
                    dataSource.Name,
                    synchronizeParameters.ImportDatabaseRow.IdValue,
                    UserTypeEnum.UserType.Website,
                    dialect,
                    LinkedSourcesHelper.GetPropertiesOfDataSource(dataSource.ConnectionProperties.ConnectString),
                    null,
                    documentationsIds.FirstOrDefault(),
                    schema,
                    null);

                linkedSources.Add(LinkedSourcesHelper.RemoveSensitiveData(linkedSourceWithDatabase));
            }
            else
            {
                LinkedSourceRow linkedSourceWithoutDatabase = new LinkedSourceRow(
                    dataSource.Name,
                    synchronizeParameters.ImportDatabaseRow.IdValue,
                    UserTypeEnum.UserType.Website,
                    null,
                    LinkedSourcesHelper.GetPropertiesOfDataSource(dataSource.ConnectionProperties?.ConnectString));

                linkedSources.Add(LinkedSourcesHelper.RemoveSensitiveData(linkedSourceWithoutDatabase));
            }
        }

        return linkedSources;
    }

    /// <summary>
    /// Returns the DefaultSchema of the documentation with this id, or an empty string when the id
    /// is null or not in the list.
    /// </summary>
    private string GetSchemaByDocumentationId(List<DocumentationObject> documentations, int? documentationId)
    {
        if (documentationId is null)
            return String.Empty;

        DocumentationObject databricksPart2 = documentations.FirstOrDefault(x => x.Id == documentationId);
        if (!(databricksPart2 is null))
            return databricksPart2.DefaultSchema;
        return String.Empty;
    }

    /// <summary>
    /// Mirrors ProcessDatasetsLinkedSources, but the ExternalId must parse as a Guid; a bad
    /// ExternalId or a 404 goes to the general handler instead of returning quietly.
    /// </summary>
    internal List<LinkedSourceRow> ProcessDataflowsLinkedSources(ObjectRow dataflow, DataLineageContext dataLineageContext)
    {
        var linkedSources = new List<LinkedSourceRow>();

        if (dataflow is null || dataLineageContext is null || synchronizeParameters?.ImportDatabaseRow?.Id is null)
            return linkedSources;

        try
        {
            var client = PowerBiHelper.GetPowerBIClient(synchronizeParameters);
            var datasources = synchronizePowerBi.GetDataflowDatasources(synchronizePowerBi.WorkspaceId, new Guid(dataflow.ExternalId), client);

            if (datasources?.Value is null)
                return linkedSources;

            foreach (var datasource in datasources.Value)
            {
                var linkedSource = ProcessDataSource(datasource, dataLineageContext);

                if (!string.IsNullOrWhiteSpace(linkedSource?.Name))
                    linkedSources.Add(linkedSource);
            }
        }
        catch (Exception e)
        {
            GeneralExceptionHandling.Handle(e, "Error while processing Power Bi datasets for linked sources.");
        }

        return linkedSources;
    }
}
