using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Extensions;
using Brivitro.App.Helpers;
using Brivitro.App.Helpers.LinkedSources;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.App.UserControls.DataLineage.Tools;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Shared.Enums;
using Brivitro.SapBusinessObjectsConnector;
using Brivitro.SapBusinessObjectsConnector.Models;
using Brivitro.SapBusinessObjectsConnector.Models.Connections;
using Brivitro.SapBusinessObjectsConnector.Models.DataProviders;
using Brivitro.SapBusinessObjectsConnector.Models.Documents;
using Brivitro.SapBusinessObjectsConnector.Models.Helpers;
using Brivitro.SapBusinessObjectsConnector.Models.Reports;
using Brivitro.SapBusinessObjectsConnector.Models.Variables;
using Brivitro.SapBusinessObjectsConnector.Models.Universes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Text.RegularExpressions;
using Brivitro.App.Data.SapBusinessObjects;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Model.Enums;

namespace Brivitro.App.Data.SapBusinessObjects
{
    /// <summary>
    /// Synchronization source for SAP BusinessObjects. The public overrides are the entry points.
    /// Each private fetch helper goes through Client and one of the caches declared below.
    /// </summary>
    public class SynchronizeSapBusinessObjects : SynchronizeDatabaseQuery
    {
        /// <summary>
        /// Built once in the constructor from the same parameters, and handed out unchanged by the
        /// Commands override.
        /// </summary>
        private readonly Brivitro.Import.QueryCommands.SynchronizeSapBusinessObjectsQueryCommands commands;

        /// <summary>
        /// Backing field for Client. It stays null until the first remote call needs it.
        /// </summary>
        private SapBusinessObjectsClient client;
        /// <summary>
        /// Caches keyed by strings. "all" is the key for server-wide lists. The document id is the
        /// key for per-document lists. Document id, "_" and the provider or report id form the key
        /// for per-provider and per-report data. No code here clears them, so for the life of this
        /// instance each entry is fetched once.
        /// </summary>
        private readonly TypedCache<List<Connection>> connectionCache = new();
        private readonly TypedCache<List<DocumentSummary>> documentCache = new();
        private readonly TypedCache<List<DataProviderSummary>> dataProviderSummaryCache = new();
        private readonly TypedCache<DataProvider> dataProviderCache = new();
        private readonly TypedCache<DataProviderColumn> dataProviderColumnsCache = new();
        private readonly TypedCache<Universe> universeCache = new();
        private readonly TypedCache<ReportSummary> reportCache = new();
        private readonly TypedCache<List<VariableSummary>> variableSummaryCache = new();
        private readonly TypedCache<List<Variable?>> variableCache = new();
        private readonly TypedCache<UniverseColumn> universeColumnsCache = new();
        private readonly TypedCache<ReportColumn> reportColumnsCache = new();
        private readonly TypedCache<List<ElementWithSpecification>> reportElementsCache = new();

        /// <summary>
        /// Stored columns of dataset rows, keyed by ObjectId. They are loaded from UnitOfWork the
        /// first time lineage needs them, and the three lineage builders share this dictionary.
        /// </summary>
        private readonly Dictionary<int, IEnumerable<ColumnObject>> datasetColumnCache = new();
        /// <summary>
        /// The same kind of cache for report and document rows. Their columns are read through the
        /// report repository, not the column repository.
        /// </summary>
        private readonly Dictionary<int, IEnumerable<ColumnObject>> reportColumnCache = new();

        public SynchronizeSapBusinessObjects(Classes.Synchronize.SynchronizeParameters synchronizeParameters)
            :base(synchronizeParameters)
        {
            // Commands is built from the same parameters the base class receives, so both see one
            // connection and one database.
            commands = new Brivitro.Import.QueryCommands.SynchronizeSapBusinessObjectsQueryCommands(synchronizeParameters);
        }

        public override Brivitro.Import.QueryCommands.SynchronizeSapBusinessObjectsQueryCommands Commands => commands;

        /// <summary>
        /// Creates the connector client on first access from the connection in
        /// SynchronizeParameters, through CommandsWithTimeout. Later calls get that same instance
        /// back, so no connection is opened until a fetch helper first runs.
        /// </summary>
        private SapBusinessObjectsClient Client
        {
            get
            {
                if (client == null)
                {
                    var connection = SynchronizeParameters.Connection;
                    client = CommandsWithTimeout.SapBusinessObjects(connection);
                }
                return client;
            }
        }

        private List<DocumentSummary> GetDocuments()
        {
            // Every object, column, linked-source and lineage pass over documents starts from this
            // one list, which is fetched once under the key "all".
            return documentCache.GetOrFetch("all", () =>
                Client.DocumentsApi.List().GetAwaiter().GetResult().ToList());
        }
        /// <summary>
        /// Reports of one document, kept under the document id. This uses the list form of the
        /// cache because the cache's type parameter is the element type, ReportSummary.
        /// </summary>
        private List<ReportSummary> GetReports(DocumentSummary document)
        {
            return reportCache.GetOrFetchList(document.Id.ToString(), () =>
                Client.ReportsApi.List(document.Id).GetAwaiter().GetResult().ToList());
        }
        /// <summary>
        /// Returns summaries only. GetDataProviders turns each summary into a full description.
        /// </summary>
        private List<DataProviderSummary> GetDataProvidersSummaries(DocumentSummary document)
        {
            return dataProviderSummaryCache.GetOrFetch(document.Id.ToString(), () =>
                Client.DocumentsApi.ListDataProviders(document.Id).GetAwaiter().GetResult().ToList());
        }
        /// <summary>
        /// Describes every provider of the document with one extra call per summary. A document
        /// with three providers costs one list call and three describe calls on first use, and none
        /// after that.
        /// </summary>
        private List<DataProvider> GetDataProviders(DocumentSummary document)
        {
            return dataProviderCache.GetOrFetchList(document.Id.ToString(), () =>
                GetDataProvidersSummaries(document)
                    .Select(dp => Client.DocumentsApi.DescribeDataProvider(document.Id, dp.Id).GetAwaiter().GetResult())
                    .ToList());
        }
        private List<DataProviderColumn> GetColumns(DocumentSummary document, DataProvider dataProvider)
        {
            // Key is the document id, an underscore, then the provider id. Document 7 with
            // provider DP1 gives the key 7_DP1, so equal provider ids in different documents do
            // not collide.
            return dataProviderColumnsCache.GetOrFetchList(document.Id + "_" + dataProvider.Id, () =>
                DataProviderColumnsFlattener.Flatten(document, dataProvider));
        }
        /// <summary>
        /// Flattened universe columns, kept per universe id. GetUniversesColumns calls this only
        /// for universes that have an Outline.
        /// </summary>
        private List<UniverseColumn> GetColumns(Universe universe)
        {
            return universeColumnsCache.GetOrFetchList(universe.Id.ToString(), () =>
                UniverseColumnsFlattener.Flatten(universe));
        }

        /// <summary>
        /// Report columns are flattened from the report's elements together with their
        /// specifications. The element fetch runs before the cache lookup, but that fetch has its
        /// own cache, so after the first call both are served from memory.
        /// </summary>
        private List<ReportColumn> GetColumns(DocumentSummary document, ReportSummary report)
        {
            // Document 12 and report 3 give DOC12.REP3. The lineage builders rebuild this exact
            // string to find the stored report row.
            var tableExternalId = $"DOC{document.Id}.REP{report.Id}";

            var elementsWithSpecifications = GetReportElementsWithSpecifications(document, report);

            return reportColumnsCache.GetOrFetchList($"{document.Id}_{report.Id}", () => 
                ReportColumnsFlattener.Flatten(elementsWithSpecifications, tableExternalId));
        }

        /// <summary>
        /// Pairs each element of a report with its specification. It makes one ListElements call,
        /// then one DescribeElement call per element, keeping element order. Report and element ids
        /// are passed as strings. The result is kept under document_report, and a report with no
        /// elements yields an empty list.
        /// </summary>
        private List<ElementWithSpecification> GetReportElementsWithSpecifications(DocumentSummary document, ReportSummary report)
        {
            return reportElementsCache.GetOrFetch($"{document.Id}_{report.Id}", () => 
            {
                var elements = Client.ReportsApi.ListElements(document.Id, report.Id.ToString()).GetAwaiter().GetResult();

                var elementsWithSpecifications = new List<ElementWithSpecification>();
                foreach (var element in elements)
                {
                    // One blocking call per element. A report with 20 elements costs 21 remote
                    // calls the first time it is read.
                    var specification = Client.ReportsApi.DescribeElement(
                        document.Id,
                        report.Id.ToString(),
                        element.Id.ToString()).GetAwaiter().GetResult();

                    elementsWithSpecifications.Add(new ElementWithSpecification()
                    {
                        Element = element,
                        Specification = specification
                    });
                }

                return elementsWithSpecifications;
            });
        }

        /// <summary>
        /// Lists the connections, then describes each one. A null summary or a null description is
        /// dropped, so the result holds only fully described connections. GetLinkedSources and
        /// GetLinkedSourcesForObjects share this list.
        /// </summary>
        private List<Connection> GetConnections()
        {
            return connectionCache.GetOrFetch("all", () =>
            {
                List<Connection> connections = new();

                foreach (var connectionSummary in Client.ConnectionsApi.List().GetAwaiter().GetResult())
                {
                    if (connectionSummary != null)
                    {
                        // The describe call takes the id as a string. The resulting Connection
                        // supplies Type, Database and NetworkLayer to the linked-source rows.
                        var connection = Client.ConnectionsApi.Describe(connectionSummary.Id.ToString()).GetAwaiter().GetResult();
                        if (connection != null)
                        {
                            connections.Add(connection);
                        }
                    }
                }

                return connections;
            });
        }


        /// <summary>
        /// Same list-then-describe pattern for universes, kept under "all". The described universe
        /// is what carries the Outline used for columns.
        /// </summary>
        private List<Universe> GetUniverses()
        {
            return universeCache.GetOrFetchList("all", () =>
            {
                var universes = new List<Universe>();

                foreach (var universeSummary in Client.UniversesApi.List().GetAwaiter().GetResult())
                {
                    if (universeSummary != null)
                    {
                        // A summary whose describe call returns null leaves the universe out of
                        // both objects and columns.
                        var universe = Client.UniversesApi.Describe(universeSummary.Id.ToString()).GetAwaiter().GetResult();
                        if (universe != null)
                        {
                            universes.Add(universe);
                        }
                    }
                }

                return universes;
            });
        }

        private List<VariableSummary> GetVariableSummaries(DocumentSummary document)
        {
            // Variable summaries are kept per document id. GetVariables describes each one.
            return variableSummaryCache.GetOrFetch(document.Id.ToString(), () =>
                Client.DocumentsApi.ListVariables(document.Id).GetAwaiter().GetResult().ToList());
        }

        /// <summary>
        /// Describes each variable of the document. Null summaries and null descriptions are both
        /// filtered out, so the list holds no null entries even though its element type allows
        /// them. Lineage reads DataProviderId, DimensionId, Definition and Id from these variables.
        /// </summary>
        private List<Variable?> GetVariables(DocumentSummary document)
        {
            return variableCache.GetOrFetch(document.Id.ToString(), () => GetVariableSummaries(document)
                .Where(summary => summary != null) 
                .Select(summary => Client.DocumentsApi.DescribeVariable(document.Id, summary.Id).GetAwaiter().GetResult()) 
                .Where(variable => variable != null) 
                .ToList());
        }

        /// <summary>
        /// Returns true without any remote call.
        /// </summary>
        public override bool CountObjects(Brivitro.Import.Models.ImportQuery query)
        {
            return true;
        }

        /// <summary>
        /// Dispatches on the requested object type. Datasets are universes followed by non-universe
        /// data providers, dashboards are documents, and reports are document reports. Any other
        /// object type falls through the switch and returns success with an empty list.
        /// </summary>
        public override Brivitro.Import.Models.SynchronizationResults.ObjectsSynchronizationResult GetObjects(Brivitro.Import.Models.ImportQuery query, in IEnumerable<Brivitro.Model.Data.Object.ObjectSynchronizationObject> importedObjects = null)
        {
            List<ObjectSynchronizationObject> objects = new();

            switch (query.ObjectType)
            {
                case FilterObjectTypeEnum.FilterObjectType.Dataset:
                    // Universes come first and providers second, so dataset rows are listed in
                    // that order.
                    objects.AddRange(GetUniversesAsDatasets(query.ObjectType));
                    objects.AddRange(GetDataProvidersAsDatasets(query.ObjectType));
                    break;

                case FilterObjectTypeEnum.FilterObjectType.Dashboard:
                    objects.AddRange(GetDocumentsAsDashboards(query.ObjectType));
                    break;

                case FilterObjectTypeEnum.FilterObjectType.Report:
                    objects.AddRange(GetReportsAsReports(query.ObjectType));
                    break;
            }

            return new Brivitro.Import.Models.SynchronizationResults.ObjectsSynchronizationResult(true, objects);
        }

        /// <summary>
        /// One dataset per universe whose Name passes the filter for the requested object type.
        /// </summary>
        private List<ObjectSynchronizationObject> GetUniversesAsDatasets(FilterObjectTypeEnum.FilterObjectType filterObjectType)
        {
            var universeObjects = new List<ObjectSynchronizationObject>();
            foreach (var universe in GetUniverses())
            {
                if (SynchronizeParameters.IsObjectFilteredOut(universe.Name, filterObjectType))
                {
                    continue;
                }
                universeObjects.Add(new ObjectSynchronizationForSapBusinessObjectsObject(universe, SynchronizeParameters.DatabaseName));
            }

            return universeObjects;
        }

        /// <summary>
        /// Each document's providers are read from the described-provider cache. Only providers
        /// that read data directly become datasets.
        /// </summary>
        private List<ObjectSynchronizationObject> GetDataProvidersAsDatasets(FilterObjectTypeEnum.FilterObjectType filterObjectType)
        {
            var universeObjects = new List<ObjectSynchronizationObject>();
            foreach (var document in GetDocuments())
            {
                foreach (var dataProvider in GetDataProviders(document))
                {
                    var query = string.Empty;
                    // Providers whose DataSourceType is unv or unx are built on a universe, which
                    // GetUniversesAsDatasets already emits as a dataset. Their lineage goes
                    // through the universe row instead.
                    if (dataProvider.DataSourceType == "unv" || dataProvider.DataSourceType == "unx")
                    {
                        continue;
                    }
                    // The filter checks "document.provider": document Sales with provider Orders
                    // is checked as Sales.Orders.
                    if (SynchronizeParameters.IsObjectFilteredOut(document.Name + "." + dataProvider.Name, filterObjectType))
                    {
                        continue;
                    }
                    universeObjects.Add(new ObjectSynchronizationForSapBusinessObjectsObject(document, dataProvider, query, SynchronizeParameters.DatabaseName));
                }
            }

            return universeObjects;
        }

        /// <summary>
        /// One dashboard per document whose plain Name passes the filter.
        /// </summary>
        private List<ObjectSynchronizationObject> GetDocumentsAsDashboards(FilterObjectTypeEnum.FilterObjectType filterObjectType)
        {
            var universeObjects = new List<ObjectSynchronizationObject>();
            foreach (var document in GetDocuments())
            {
                if (SynchronizeParameters.IsObjectFilteredOut(document.Name, filterObjectType))
                {
                    continue;
                }
                universeObjects.Add(new ObjectSynchronizationForSapBusinessObjectsObject(document, SynchronizeParameters.DatabaseName));
            }

            return universeObjects;
        }

        /// <summary>
        /// Reports are filtered under "document.report", so a report is judged together with the
        /// document that holds it.
        /// </summary>
        private List<ObjectSynchronizationObject> GetReportsAsReports(FilterObjectTypeEnum.FilterObjectType filterObjectType)
        {
            var objects = new List<ObjectSynchronizationObject>();
            foreach (var document in GetDocuments())
            {
                var reports = GetReports(document);

                foreach (var report in reports)
                {
                    // Document Sales with report Q1 is checked as Sales.Q1 against the Report
                    // filter.
                    if (SynchronizeParameters.IsObjectFilteredOut(document.Name + "." + report.Name, filterObjectType))
                    {
                        continue;
                    }
                    objects.Add(new ObjectSynchronizationForSapBusinessObjectsObject(document, report, SynchronizeParameters.DatabaseName));
                }
            }

            return objects;
        }


        /// <summary>
        /// Publishes each described connection as a linked source of this import database. It has
        /// no SQL dialect and four detail rows: Type, Id, Database and Network Layer.
        /// </summary>
        public override List<Brivitro.Import.Models.LinkedSourceRow> GetLinkedSources()
        {
            var linkedSources = new List<Brivitro.Import.Models.LinkedSourceRow>();

            var connections = GetConnections();
            foreach (var connection in connections)
            {
                var properties = new List<IConnectionDetailRow>
                {
                    new ConnectionDetailRow
                    {
                        Property = "Type",
                        Value = connection.Type
                    },
                    new ConnectionDetailRow
                    {
                        Property = "Id",
                        Value = connection.Id.ToString()
                    },
                    new ConnectionDetailRow
                    {
                        Property = "Database",
                        Value = connection.Database
                    },
                    new ConnectionDetailRow
                    {
                        Property = "Network Layer",
                        Value = connection.NetworkLayer,
                    }
                };


                // The connection id string is the external id. GetLinkedSourcesForObjects passes
                // that same string to the resolver when it links objects to this source.
                linkedSources.Add(new Brivitro.Import.Models.LinkedSourceRow(connection.Name,
                    SynchronizeParameters.ImportDatabaseRow.IdValue,
                    UserTypeEnum.UserType.CloudAgent,
                    sqlDialect: null,
                    connectionDetails: properties,
                    externalId: connection.Id.ToString()));
            }

            return linkedSources;
        }

        /// <summary>
        /// Builds columns from all four object kinds in a fixed order: universes, non-universe data
        /// providers, document variables, then report columns. Each helper applies the same name
        /// filter and object type as the matching GetObjects path, so an object that is filtered
        /// out gets no columns.
        /// </summary>
        public override Brivitro.Import.Models.SynchronizationResults.ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<Brivitro.Import.Models.ObjectRow> objectsToSynchronize)
        {
            var columns = new List<Brivitro.Model.Data.Tables.Columns.ColumnSynchronizationObject>();
            columns.AddRange(GetUniversesColumns());
            columns.AddRange(GetDataProvidersColumns());
            columns.AddRange(GetDocumentsColumns());
            columns.AddRange(GetReportsColumns());

            return new Brivitro.Import.Models.SynchronizationResults.ColumnsSynchronizationResult(true, columns);
        }

        /// <summary>
        /// Universe columns come from the flattened Outline of each described universe.
        /// </summary>
        private List<Brivitro.Model.Data.Tables.Columns.ColumnSynchronizationObject> GetUniversesColumns()
        {
            var columns = new List<Brivitro.Model.Data.Tables.Columns.ColumnSynchronizationObject>();

            var universes = GetUniverses();
            foreach (var universe in universes)
            {
                // A null universe or one without an Outline has nothing to flatten. It is skipped
                // before the column cache is touched, as is any universe the Dataset filter
                // rejects.
                if (universe?.Outline == null || SynchronizeParameters.IsObjectFilteredOut(universe.Name, FilterObjectTypeEnum.FilterObjectType.Dataset))
                {
                    continue;
                }
                var universeColumns = GetColumns(universe);

                foreach (var column in universeColumns)
                {
                    // Each flattened column is wrapped with the custom field data, the import
                    // database name and the index-limit flag from StaticData.
                    var synchronizationColumn = new ColumnSynchronizationForSapBusinessObjectsObject(column, GetCustomFieldsData(), SynchronizeParameters.ImportDatabaseRow.Name, App.StaticData.IsDbVersionWith900BytesNonClusteredIndexLimit);
                    columns.Add(synchronizationColumn);
                }
            }

            return columns;
        }

        /// <summary>
        /// Follows the same skip rules as GetDataProvidersAsDatasets, so the set of datasets with
        /// columns matches the set of dataset objects.
        /// </summary>
        private List<Brivitro.Model.Data.Tables.Columns.ColumnSynchronizationObject> GetDataProvidersColumns()
        {
            var columns = new List<Brivitro.Model.Data.Tables.Columns.ColumnSynchronizationObject>();

            var documents = GetDocuments();
            foreach (var document in documents)
            {
                var datasets = GetDataProviders(document);
                foreach (var dataset in datasets)
                {
                    // Providers built on a universe are left out. Their universe already supplies
                    // the dataset columns.
                    if (dataset.DataSourceType == "unv" || dataset.DataSourceType == "unx")
                    {
                        continue;
                    }
                    if (SynchronizeParameters.IsObjectFilteredOut(document.Name + "." + dataset.Name, FilterObjectTypeEnum.FilterObjectType.Dataset))
                    {
                        continue;
                    }

                    // Flattened from the document and provider, and kept under document_provider.
                    var datasetColumns = GetColumns(document, dataset);

                    foreach (var column in datasetColumns)
                    {
                        var synchronizationColumn = new ColumnSynchronizationForSapBusinessObjectsObject(column, GetCustomFieldsData(), SynchronizeParameters.ImportDatabaseRow.Name, App.StaticData.IsDbVersionWith900BytesNonClusteredIndexLimit);
                        columns.Add(synchronizationColumn);
                    }
                }
            }

            return columns;
        }

        /// <summary>
        /// Document columns are the document's described variables.
        /// </summary>
        private List<Brivitro.Model.Data.Tables.Columns.ColumnSynchronizationObject> GetDocumentsColumns()
        {
            var columns = new List<Brivitro.Model.Data.Tables.Columns.ColumnSynchronizationObject>();

            var documents = GetDocuments();
            foreach (var document in documents)
            {
                // The Dashboard filter, not the Report filter, decides whether a document's
                // variables are included.
                if (SynchronizeParameters.IsObjectFilteredOut(document.Name, FilterObjectTypeEnum.FilterObjectType.Dashboard))
                {
                    continue;
                }
                var documentColumns = GetVariables(document);

                foreach (var column in documentColumns)
                {
                    // This constructor takes the document as well, since a variable alone does not
                    // name the dashboard it belongs to.
                    var synchronizationColumn = new ColumnSynchronizationForSapBusinessObjectsObject(column, document, GetCustomFieldsData(), SynchronizeParameters.ImportDatabaseRow.Name, App.StaticData.IsDbVersionWith900BytesNonClusteredIndexLimit);
                    columns.Add(synchronizationColumn);
                }
            }

            return columns;
        }

        /// <summary>
        /// Report columns, filtered under "document.report" with the Report object type, as in
        /// GetReportsAsReports.
        /// </summary>
        private List<Brivitro.Model.Data.Tables.Columns.ColumnSynchronizationObject> GetReportsColumns()
        {
            var columns = new List<Brivitro.Model.Data.Tables.Columns.ColumnSynchronizationObject>();

            var documents = GetDocuments();
            foreach (var document in documents)
            {
                var reports = GetReports(document);

                foreach (var report in reports)
                {
                    if (SynchronizeParameters.IsObjectFilteredOut(document.Name + "." + report.Name, FilterObjectTypeEnum.FilterObjectType.Report))
                    {
                        continue;
                    }
                    // The element list and the flattened columns are both cached, so lineage reads
                    // these columns later without any new remote call.
                    var reportColumns = GetColumns(document, report);

                    foreach (var column in reportColumns)
                    {
                        var synchronizationColumn = new ColumnSynchronizationForSapBusinessObjectsObject(column, GetCustomFieldsData(), SynchronizeParameters.ImportDatabaseRow.Name, App.StaticData.IsDbVersionWith900BytesNonClusteredIndexLimit);
                        columns.Add(synchronizationColumn);
                    }
                }
            }

            return columns;
        }


        /// <summary>
        /// This override and the four below return success with an empty result, so this source
        /// adds no dependencies, parameters, relations, triggers or unique constraints.
        /// </summary>
        public override Brivitro.Import.Models.SynchronizationResults.DependenciesSynchronizationResult GetDependencies(string query)
        {
            return new Brivitro.Import.Models.SynchronizationResults.DependenciesSynchronizationResult(true);
        }

        public override Brivitro.Import.Models.SynchronizationResults.ParametersSynchronizationResult GetParameters(string query, in IEnumerable<Brivitro.Import.Models.ObjectRow> objectsToSynchronize, bool canReadParameters = true)
        {
            return new Brivitro.Import.Models.SynchronizationResults.ParametersSynchronizationResult(true);
        }

        public override Brivitro.Import.Models.SynchronizationResults.RelationsSynchronizationResult GetRelations(string query, in IEnumerable<Brivitro.Import.Models.ObjectRow> objectsToSynchronize)
        {
            return new Brivitro.Import.Models.SynchronizationResults.RelationsSynchronizationResult(true);
        }

        public override Brivitro.Import.Models.SynchronizationResults.TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<Brivitro.Import.Models.ObjectRow> objectsToSynchronize)
        {
            return new Brivitro.Import.Models.SynchronizationResults.TriggersSynchronizationResult(true);
        }

        public override Brivitro.Import.Models.SynchronizationResults.UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<Brivitro.Import.Models.ObjectRow> objectsToSynchronize)
        {
            return new Brivitro.Import.Models.SynchronizationResults.UniqueConstraintsSynchronizationResult(true);
        }

        

        /// <summary>
        /// Links a universe dataset to each report of the document that reads from the given
        /// universe-based provider. It finds the stored report row by its
        /// DOC&lt;doc&gt;.REP&lt;report&gt; external id and keeps only the report columns taken
        /// from this provider. Each such report becomes one process with the dataset as inflow and
        /// the report as outflow. Column pairs go through the provider dictionary: the report
        /// column's DataObjectId leads to an expression, and that expression's DataSourceObjectId
        /// leads to the dataset column.
        /// </summary>
        private IEnumerable<DataProcessRow> GetUniverseDatasetToReportLineages(IEnumerable<Brivitro.Import.Models.ObjectRow> reportsObjects, Brivitro.Import.Models.ObjectRow sourceDatasetObject, List<ReportSummary> reports, DataProvider dataProvider, DocumentSummary document)
        {
            var allDataLineageRows = new List<DataProcessRow>();

            foreach (var report in reports)
            {
                // reportsObjects is the list of New report rows. Report summaries with no stored
                // row, such as reports that were filtered out, are skipped.
                var destinationReportObject = reportsObjects.FirstOrDefault(x => x.ExternalId == $"DOC{document.Id}.REP{report.Id.ToString()}");

                if (destinationReportObject == null)
                {
                    continue;
                }

                // A column belongs to this provider when its DataObjectId begins with the provider
                // id. A null DataObjectId counts as no match.
                var columns = GetColumns(document, report).Where(x => x.DataObjectId?.
                StartsWith(dataProvider.Id) ?? false);
                
                // A report with no column from this provider gets no process row at all.
                if (columns.Count() == 0)
                {
                    continue;
                }

                // The process object is the report row. Both flow rows copy its LineageSource, so
                // every row of one process is tagged the same way.
                var dataLineageRow = new DataProcessRow(new SynchronizationDataProcessObject(destinationReportObject))
                {
                    LineageSource = LineageSourceEnum.LineageSource.CloudAgentUniverseDataset
                };
                var dataFlowRow1 = new DataFlowRow(dataLineageRow, new SynchronizationDataFlowObject(sourceDatasetObject, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)))
                {
                    LineageSource = dataLineageRow.LineageSource
                };
                var dataFlowRow2 = new DataFlowRow(dataLineageRow, new SynchronizationDataFlowObject(destinationReportObject, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)))
                {
                    LineageSource = dataLineageRow.LineageSource
                };

                dataLineageRow.InflowRows.Add(dataFlowRow1);
                dataLineageRow.OutflowRows.Add(dataFlowRow2);

                // Stored columns are loaded once per object id and reused for the rest of the run.
                // The builders all share these two dictionaries.
                if (!datasetColumnCache.TryGetValue(sourceDatasetObject.ObjectId, out var sourceDatasetColums))
                {
                    sourceDatasetColums = App.StaticData.UnitOfWork.Column.GetDataByTable(sourceDatasetObject.ObjectId, true);
                    datasetColumnCache[sourceDatasetObject.ObjectId] = sourceDatasetColums;
                }

                if (!reportColumnCache.TryGetValue(destinationReportObject.ObjectId, out var destinationReportColumns))
                {
                    destinationReportColumns = App.StaticData.UnitOfWork.Report.GetColumns(destinationReportObject.ObjectId, true);
                    reportColumnCache[destinationReportObject.ObjectId] = destinationReportColumns;
                }

                var lineageColumns = new List<DataLineageColumnsFlowRow>();

                foreach (var column in columns)
                {
                    // A provider with no dictionary or no expressions gives null here, and that
                    // report column is skipped.
                    var columnIdInUniverse = dataProvider.Dictionary?.Expressions?.FirstOrDefault(x => x.Id == column.DataObjectId);
                    if (columnIdInUniverse != null)
                    {
                        // The report column is matched by its external id and the dataset column
                        // by the universe object id. A pair is added only when both exist among
                        // the stored columns.
                        var reportColumn = destinationReportColumns.FirstOrDefault(x => x.ExternalId == column.ExternalId);
                        var datasetColumn = sourceDatasetColums.FirstOrDefault(x => x.ExternalId == columnIdInUniverse.DataSourceObjectId);

                        if (datasetColumn != null && reportColumn != null)
                        {
                            // A new column-level row links the dataset column as inflow and the
                            // report column as outflow, both typed as Column and attached to this
                            // process.
                            var lineageRow = new DataLineageColumnsFlowRow()
                            {
                                RowState = ManagingRowsEnum.ManagingRows.New,
                                InflowColumnName = datasetColumn.Name,
                                OutflowColumnName = reportColumn.Name,
                                InflowRow = dataFlowRow1,
                                OutflowRow = dataFlowRow2,
                                InflowColumnId = datasetColumn.ColumnId,
                                OutflowColumnId = reportColumn.ColumnId,
                                InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                                OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                                ProcessRow = dataLineageRow,
                                Source = UserTypeEnum.UserType.CloudAgent,
                                LineageSource = dataLineageRow.LineageSource
                            };
                            lineageColumns.Add(lineageRow);
                        }
                    }
                }
                dataLineageRow.Columns.AddRange(lineageColumns);

                // Each kept process also counts as one TablesLinks progress step.
                if (dataLineageRow.InflowRows.Any() || dataLineageRow.OutflowRows.Any())
                {
                    allDataLineageRows.Add(dataLineageRow);
                    ProgressManager?.UpdateRowObjects(Brivitro.Import.Interfaces.ImportProgressTaskEnum.ImportProgressTask.TablesLinks);
                }
            }

            return allDataLineageRows;
        }


        /// <summary>
        /// Same as GetUniverseDatasetToReportLineages, but for a provider that reads a connection
        /// directly. The report column's DataObjectId is matched straight against the dataset
        /// column's ExternalId, with no dictionary lookup. These processes are also tagged
        /// CloudAgentUniverseDataset.
        /// </summary>
        private IEnumerable<DataProcessRow> GetDatasetToReportLineages(IEnumerable<Brivitro.Import.Models.ObjectRow> reportsObjects, Brivitro.Import.Models.ObjectRow sourceDatasetObject, List<ReportSummary> reports, DataProvider dataProvider, DocumentSummary document)
        {
            var allDataLineageRows = new List<DataProcessRow>();

            foreach (var report in reports)
            {
                // Builds the same DOC<doc>.REP<report> string by concatenation, so document 12 and
                // report 3 again give DOC12.REP3.
                var destinationReportObject = reportsObjects.FirstOrDefault(x => x.ExternalId == $"DOC" + document.Id + ".REP" + report.Id.ToString());

                if (destinationReportObject == null)
                {
                    continue;
                }

                // Same prefix rule as the universe builder: DataObjectId must begin with the
                // provider id.
                var columns = GetColumns(document, report).Where(x => x.DataObjectId?.
                StartsWith(dataProvider.Id) ?? false);
                 

                if (columns.Count() == 0)
                {
                    continue;
                }

                //Data Process
                var dataLineageRow = new DataProcessRow(new SynchronizationDataProcessObject(destinationReportObject))
                {
                    LineageSource = LineageSourceEnum.LineageSource.CloudAgentUniverseDataset
                };
                //Inflow
                var dataFlowRow1 = new DataFlowRow(dataLineageRow, new SynchronizationDataFlowObject(sourceDatasetObject, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)))
                {
                    LineageSource = dataLineageRow.LineageSource
                };
                var dataFlowRow2 = new DataFlowRow(dataLineageRow, new SynchronizationDataFlowObject(destinationReportObject, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)))
                {
                    LineageSource = dataLineageRow.LineageSource
                };

                dataLineageRow.InflowRows.Add(dataFlowRow1);
                dataLineageRow.OutflowRows.Add(dataFlowRow2);

                // Shares the same cache as the other builders, so a provider dataset used by
                // several reports is read from the store once.
                if (!datasetColumnCache.TryGetValue(sourceDatasetObject.ObjectId, out var sourceDatasetColums))
                {
                    sourceDatasetColums = App.StaticData.UnitOfWork.Column.GetDataByTable(sourceDatasetObject.ObjectId, true);
                    datasetColumnCache[sourceDatasetObject.ObjectId] = sourceDatasetColums;
                }

                if (!reportColumnCache.TryGetValue(destinationReportObject.ObjectId, out var destinationReportColumns))
                {
                    destinationReportColumns = App.StaticData.UnitOfWork.Report.GetColumns(destinationReportObject.ObjectId, true);
                    reportColumnCache[destinationReportObject.ObjectId] = destinationReportColumns;
                }

                //Columns

                var lineageColumns = new List<DataLineageColumnsFlowRow>();

                foreach (var column in columns)
                {
                    var reportColumn = destinationReportColumns.FirstOrDefault(x => x.ExternalId == column.ExternalId);
                    // This is a direct match, with no dictionary lookup. If no stored dataset
                    // column has this DataObjectId as its external id, the pair is dropped.
                    var datasetColumn = sourceDatasetColums.FirstOrDefault(x => x.ExternalId == column.DataObjectId);

                    if (datasetColumn != null && reportColumn != null)
                    {
                        //Added outflow column and inflow
                        var lineageRow = new DataLineageColumnsFlowRow()
                        {
                            RowState = ManagingRowsEnum.ManagingRows.New,
                            InflowColumnName = datasetColumn.Name,
                            OutflowColumnName = reportColumn.Name,
                            InflowRow = dataFlowRow1,
                            OutflowRow = dataFlowRow2,
                            InflowColumnId = datasetColumn.ColumnId,
                            OutflowColumnId = reportColumn.ColumnId,
                            InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                            OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                            ProcessRow = dataLineageRow,
                            Source = UserTypeEnum.UserType.CloudAgent,
                            LineageSource = dataLineageRow.LineageSource
                        };
                        lineageColumns.Add(lineageRow);
                    }
                }
                dataLineageRow.Columns.AddRange(lineageColumns);

                if (dataLineageRow.InflowRows.Any() || dataLineageRow.OutflowRows.Any())
                {
                    allDataLineageRows.Add(dataLineageRow);
                    ProgressManager?.UpdateRowObjects(Brivitro.Import.Interfaces.ImportProgressTaskEnum.ImportProgressTask.TablesLinks);
                }
            }

            return allDataLineageRows;
        }

        /// <summary>
        /// Builds lineage in two passes over rows of this import whose SynchronizeState is New.
        /// First, each universe with a Definition and a linked source that resolves to databases is
        /// parsed by DataFlowGenerator. Second, each document's variables are traced back through
        /// its data providers, linking either the universe row or the provider dataset row. Each
        /// provider handled in the second pass also adds dataset-to-report lineage for the
        /// document's reports.
        /// </summary>
        public override List<DataProcessRow> GetDataLineage(DataLineageCache dataLineageCache, CancellationToken cancellationToken)
        {
            List<DataProcessRow> allDataLineageRows = new();

            // Rows must match both the object type and the subtype and be New. Rows in any other
            // synchronize state are left out of lineage entirely.
            var universes = SynchronizeParameters.ImportDatabaseRow.TableRows.Where(x =>
                x.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.SapBoUniverse
                    && x.Subtype == SharedObjectSubtypeEnum.ObjectSubtype.SapBoUniverse
                    && x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.New
            ).ToList();

            var dataproviders = SynchronizeParameters.ImportDatabaseRow.TableRows.Where(x =>
                x.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.SapBoDataProvider
                && x.Subtype == SharedObjectSubtypeEnum.ObjectSubtype.SapBoDataProvider
                && x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.New
            ).ToList();

            var reports = SynchronizeParameters.ImportDatabaseRow.TableRows.Where(x =>
                x.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.SapBoReport
                && x.Subtype == SharedObjectSubtypeEnum.ObjectSubtype.SapBoReport
                && x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.New
            ).ToList();

            foreach (var universe in universes)
            {

                // A universe is parsed only when it has a Definition and a linked source, and only
                // when LinkedSourcesHelper finds at least one database for that source. Those
                // databases are handed to the generator.
                if (!string.IsNullOrEmpty(universe.Definition))
                {

                    if (universe.LinkedSourceId.HasValue)
                    {
                        var universeDatabases = LinkedSourcesHelper.GetDatabasesForLinkedSourceId(universe.LinkedSourceId);

                        if (!universeDatabases.IsNullOrEmpty())
                        {
                            // The linked source supplies DefaultSchema for the generator and
                            // SqlDialect for parsing.
                            var connection = dataLineageCache.GetLinkedSource(universe.LinkedSourceId)!;

                            if (connection != null)
                            { 
                                // All lineage columns of this import database are loaded again for
                                // each universe that reaches this point.
                                var columns = App.StaticData.UnitOfWork.Column.GetColumnsForLineageByDatabaseId(SynchronizeParameters.ImportDatabaseRow.IdValue).ToList();
                                var generator = new DataFlowGenerator("SQL Process", columns, connection.DefaultSchema, SynchronizeParameters.ImportDatabaseRow, null, universeDatabases, null, App.StaticData.UnitOfWork);

                                DataFlowGenerationResult results = null;

                                try
                                {
                                    // Runs the generator for this one universe in the linked
                                    // source's SQL dialect. A dialect that does not parse falls
                                    // back to the enum's default value through GetValueOrDefault.
                                    // Log objects are created only after Generate returns.
                                    results = generator.Generate([universe],
                                        SqlDialectHelper.TryParseSqlDialect(connection.SqlDialect).GetValueOrDefault(),
                                        cancellationToken,
                                        ProgressManager);

                                    DataLineageLogHelper.CreateLogLineageObjects(results, SynchronizeParameters);

                                }
                                catch
                                {
                                }

                                // results is null only when Generate threw. If only the logging
                                // step throws, the exception is caught and the generated processes
                                // are still added here.
                                if (results != null)
                                {
                                    allDataLineageRows.AddRange(results.GetAllProcesses());
                                }
                                
                            }

                        }
                    }
                }
            }


            // The second pass works from the remote document list, not from stored rows.
            foreach (var document in GetDocuments())
            {
                // Finds the stored row for the document among the New data-provider rows, whose
                // ExternalId is compared with the document id. A document with no such row is
                // skipped.
                var destinationDocumentObject = dataproviders.FirstOrDefault(x => x.ExternalId == document.Id);

                if (destinationDocumentObject == null)
                {
                    continue;
                }

                var variables = GetVariables(document);
                var documentReports = GetReports(document);

                // A document with no variables is skipped here, and so is the dataset-to-report
                // lineage for its reports.
                if (variables.Count == 0)
                {
                    continue;
                }

                var dataProviders = GetDataProviders(document);

                foreach (var dataProvider in dataProviders)
                {
                    // Only variables bound to this provider through DataProviderId are traced. A
                    // provider with none is skipped, and its report lineage with it.
                    var sourceVariables = variables.Where(x => x.DataProviderId == dataProvider.Id).ToList();

                    if (sourceVariables.Count == 0)
                    {
                        continue;
                    }

                    // Universe-based provider. The source is the stored universe row with external
                    // id UNI<DataSourceId>, so data source 45 gives UNI45. If that row is missing,
                    // the provider is skipped.
                    if (dataProvider.DataSourceType == "unx" || dataProvider.DataSourceType == "unv")
                    {
                        var sourceDataset = universes.FirstOrDefault(x => x.ExternalId == "UNI" + dataProvider.DataSourceId);

                        if (sourceDataset == null)
                        {
                            continue;
                        }

                        //Data Process
                        var dataLineageRow = new DataProcessRow(new SynchronizationDataProcessObject(destinationDocumentObject))
                        {
                            LineageSource = LineageSourceEnum.LineageSource.CloudAgentUniverseVariable
                        };
                        //Inflow
                        var dataFlowRow1 = new DataFlowRow(dataLineageRow, new SynchronizationDataFlowObject(sourceDataset, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)))
                        {
                            LineageSource = dataLineageRow.LineageSource
                        };
                        // The outflow is the document row. The process is tagged
                        // CloudAgentUniverseVariable, unlike the dataset-to-report processes added
                        // after it.
                        var dataFlowRow2 = new DataFlowRow(dataLineageRow, new SynchronizationDataFlowObject(destinationDocumentObject, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)))
                        {
                            LineageSource = dataLineageRow.LineageSource
                        };

                        dataLineageRow.InflowRows.Add(dataFlowRow1);
                        dataLineageRow.OutflowRows.Add(dataFlowRow2);

                        // The cache is shared across documents, so a universe used by several
                        // documents has its stored columns read once.
                        if (!datasetColumnCache.TryGetValue(sourceDataset.ObjectId, out var sourceDatasetColumns))
                        {
                            sourceDatasetColumns = App.StaticData.UnitOfWork.Column.GetDataByTable(sourceDataset.ObjectId, true);
                            datasetColumnCache[sourceDataset.ObjectId] = sourceDatasetColumns;
                        }

                        // The document row's columns are read through the report repository and
                        // matched to variables by variable id.
                        if (!reportColumnCache.TryGetValue(destinationDocumentObject.ObjectId, out var destinationDocumentColumns))
                        {
                            destinationDocumentColumns = App.StaticData.UnitOfWork.Report.GetColumns(destinationDocumentObject.ObjectId, true);
                            reportColumnCache[destinationDocumentObject.ObjectId] = destinationDocumentColumns;
                        }
                        //Columns
                        var lineageColumns = new List<DataLineageColumnsFlowRow>();

                        foreach (var variable in sourceVariables)
                        {
                            // A variable with a DimensionId maps to one source: the dimension's
                            // dictionary expression, whose DataSourceObjectId names the universe
                            // column. A variable without a DimensionId is a formula, matched below
                            // by name.
                            if (!string.IsNullOrEmpty(variable.DimensionId))
                            {

                                var columnIdInUniverse = dataProvider.Dictionary?.Expressions?.FirstOrDefault(x => x.Id == variable.DimensionId);
                                if (columnIdInUniverse != null)
                                {
                                    // The document column for a variable is the stored column
                                    // whose external id is the variable id.
                                    var reportColumn = destinationDocumentColumns.FirstOrDefault(x => x.ExternalId == variable.Id);
                                    var datasetColumn = sourceDatasetColumns.FirstOrDefault(x => x.ExternalId == columnIdInUniverse.DataSourceObjectId);

                                    if (datasetColumn != null && reportColumn != null)
                                    {
                                        //Added outflow column and inflow
                                        var lineageRow = new DataLineageColumnsFlowRow()
                                        {
                                            RowState = ManagingRowsEnum.ManagingRows.New,
                                            InflowColumnName = datasetColumn.Name,
                                            OutflowColumnName = reportColumn.Name,
                                            InflowRow = dataFlowRow1,
                                            OutflowRow = dataFlowRow2,
                                            InflowColumnId = datasetColumn.ColumnId,
                                            OutflowColumnId = reportColumn.ColumnId,
                                            InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                                            OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                                            ProcessRow = dataLineageRow,
                                            Source = UserTypeEnum.UserType.CloudAgent,
                                            LineageSource = dataLineageRow.LineageSource
                                        };
                                        lineageColumns.Add(lineageRow);
                                    }   
                                }
                            }
                            else
                            {
                                // Formula variable. Each distinct bracketed name in its Definition
                                // is looked up by Name among the provider's expressions. A
                                // definition =[Revenue]-[Cost]+[Revenue] yields Revenue and Cost
                                // once each, so one source column never gives the same variable
                                // two rows.
                                foreach (var sourceColumn in GetStringsBetweenSquareBrackets(variable.Definition).Distinct())
                                {
                                    // As in the dimension path, a provider without a dictionary
                                    // or expressions yields no source column here.
                                    var sourceColumnInDatasource = dataProvider.Dictionary?.Expressions?.FirstOrDefault(x => x.Name == sourceColumn);

                                    if (sourceColumnInDatasource != null)
                                    {
                                        //Added outflow column and inflow
                                        var reportColumn = destinationDocumentColumns.FirstOrDefault(x => x.ExternalId == variable.Id);
                                        // Matched through the expression's DataSourceObjectId, the
                                        // universe object id, as in the dimension path.
                                        var datasetColumn = sourceDatasetColumns.FirstOrDefault(x => x.ExternalId == sourceColumnInDatasource.DataSourceObjectId);

                                        if (datasetColumn != null && reportColumn != null)
                                        {
                                            var lineageRow = new DataLineageColumnsFlowRow()
                                            {
                                                RowState = ManagingRowsEnum.ManagingRows.New,
                                                InflowColumnName = datasetColumn.Name,
                                                OutflowColumnName = reportColumn.Name,
                                                InflowRow = dataFlowRow1,
                                                OutflowRow = dataFlowRow2,
                                                InflowColumnId = datasetColumn.ColumnId,
                                                OutflowColumnId = reportColumn.ColumnId,
                                                InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                                                OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                                                ProcessRow = dataLineageRow,
                                                Source = UserTypeEnum.UserType.CloudAgent,
                                                LineageSource = dataLineageRow.LineageSource
                                            };
                                            lineageColumns.Add(lineageRow);
                                        }  
                                    }
                                }
                            }

                        }
                        // Column rows are attached before the process is added to the result.
                        dataLineageRow.Columns.AddRange(lineageColumns);

                        if (dataLineageRow.InflowRows.Any() || dataLineageRow.OutflowRows.Any())
                        {
                            allDataLineageRows.Add(dataLineageRow);
                            ProgressManager?.UpdateRowObjects(Brivitro.Import.Interfaces.ImportProgressTaskEnum.ImportProgressTask.TablesLinks);
                        }
                        // Adds report lineage for the same provider, with the universe row as
                        // source. report holds the New report rows and documentReports holds this
                        // document's report summaries.
                        allDataLineageRows.AddRange(GetUniverseDatasetToReportLineages(reports, sourceDataset, documentReports, dataProvider, document));
                    }
                    else
                    {
                        var sourceDataset = universes.FirstOrDefault(x => x.ExternalId == $"DOC" + document.Id + "." + dataProvider.Id);
                        if (sourceDataset != null)
                        {
                            //Data Process
                            var dataLineageRow = new DataProcessRow(new SynchronizationDataProcessObject(destinationDocumentObject))
                            {
                                LineageSource = LineageSourceEnum.LineageSource.CloudAgentUniverseVariable
                            };
                            //Inflow
                            var dataFlowRow1 = new DataFlowRow(dataLineageRow, new SynchronizationDataFlowObject(sourceDataset, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)))
                            {
                                LineageSource = dataLineageRow.LineageSource
                            };
                            // As in the universe branch, the outflow is the document row and the
                            // tag is CloudAgentUniverseVariable.
                            var dataFlowRow2 = new DataFlowRow(dataLineageRow, new SynchronizationDataFlowObject(destinationDocumentObject, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)))
                            {
                                LineageSource = dataLineageRow.LineageSource
                            };

                            dataLineageRow.InflowRows.Add(dataFlowRow1);
                            dataLineageRow.OutflowRows.Add(dataFlowRow2);

                            // Same shared cache of dataset columns, keyed by the stored row's
                            // ObjectId.
                            if (!datasetColumnCache.TryGetValue(sourceDataset.ObjectId, out var sourceDatasetColums))
                            {
                                sourceDatasetColums = App.StaticData.UnitOfWork.Column.GetDataByTable(sourceDataset.ObjectId, true);
                                datasetColumnCache[sourceDataset.ObjectId] = sourceDatasetColums;
                            }

                            if (!reportColumnCache.TryGetValue(destinationDocumentObject.ObjectId, out var destinationDocumentColumns))
                            {
                                destinationDocumentColumns = App.StaticData.UnitOfWork.Report.GetColumns(destinationDocumentObject.ObjectId, true);
                                reportColumnCache[destinationDocumentObject.ObjectId] = destinationDocumentColumns;
                            }

                            //Columns
                            var lineageColumns = new List<DataLineageColumnsFlowRow>();

                            // In this branch every variable goes through the bracket path.
                            // DimensionId is not consulted.
                            foreach (var variable in sourceVariables)
                            {
                                // Distinct bracket names, as above: [A]+[A] is looked up once.
                                foreach (var sourceColumn in GetStringsBetweenSquareBrackets(variable.Definition).Distinct())
                                {
                                    var sourceColumnInDatasource = dataProvider.Dictionary.Expressions.FirstOrDefault(x => x.Name == sourceColumn);

                                    if (sourceColumnInDatasource != null)
                                    {
                                        //Added outflow column and inflow
                                        var reportColumn = destinationDocumentColumns.FirstOrDefault(x => x.ExternalId == variable.Id);
                                        // Unlike the universe branch, the dataset column is
                                        // matched by the expression's own Id, not by its
                                        // DataSourceObjectId.
                                        var datasetColumn = sourceDatasetColums.FirstOrDefault(x => x.ExternalId == sourceColumnInDatasource.Id);
                                        if (datasetColumn != null && reportColumn != null)
                                        {
                                            var lineageRow = new DataLineageColumnsFlowRow()
                                            {
                                                RowState = ManagingRowsEnum.ManagingRows.New,
                                                InflowColumnName = datasetColumn.Name,
                                                OutflowColumnName = reportColumn.Name,
                                                InflowRow = dataFlowRow1,
                                                OutflowRow = dataFlowRow2,
                                                InflowColumnId = datasetColumn.ColumnId,
                                                OutflowColumnId = reportColumn.ColumnId,
                                                InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                                                OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                                                ProcessRow = dataLineageRow,
                                                Source = UserTypeEnum.UserType.CloudAgent,
                                                LineageSource = dataLineageRow.LineageSource
                                            };
                                            lineageColumns.Add(lineageRow);
                                        }
                                    }  
                                }
                            }
                            dataLineageRow.Columns.AddRange(lineageColumns);

                            if (dataLineageRow.InflowRows.Any() || dataLineageRow.OutflowRows.Any())
                            {
                                allDataLineageRows.Add(dataLineageRow);
                                ProgressManager?.UpdateRowObjects(Brivitro.Import.Interfaces.ImportProgressTaskEnum.ImportProgressTask.TablesLinks);
                            }
                            // Report lineage for this provider uses the direct DataObjectId match
                            // of GetDatasetToReportLineages.
                            allDataLineageRows.AddRange(GetDatasetToReportLineages(reports, sourceDataset, documentReports, dataProvider, document));
                        }
                    }

                    
                }
            }

            return allDataLineageRows;
        }

        /// <summary>
        /// Sets LinkedSourceId on the given object rows in two passes. Universes get it from the
        /// CMS universe-to-connection query. Non-universe data providers get it by matching their
        /// DataSourceId to a described connection. Either way the connection id string is resolved
        /// to a stored linked source id. Rows not in objects, or connections the resolver does not
        /// return an id for, are left unchanged.
        /// </summary>
        public override void GetLinkedSourcesForObjects(IEnumerable<Brivitro.Import.Models.ObjectRow> objects, Brivitro.Import.Tools.LinkedSourceIdResolver linkedSourceIdResolver)
        {
            // A single CMS query returns universe-to-connection pairs for the whole server.
            var universeConnections = Client.CmsQueryApi.UniversesConnections().GetAwaiter().GetResult();

            foreach (var universeConnection in universeConnections)
            {
                // Entries with no connection id are ignored. For universe 45 linked to connection
                // 9, the row with external id UNI45 gets the linked source the resolver finds for
                // "9". If several entries name the same universe, the last one resolved wins.
                if (universeConnection?.UniverseToConnections?.Id != null)
                {
                    var universeExternalId = "UNI" + universeConnection.UniverseId.ToString();

                    var universeObject = objects.FirstOrDefault(x => x.ExternalId == universeExternalId);

                    var linkedSourceId = linkedSourceIdResolver.FindIdByExternalId(universeConnection.UniverseToConnections!.Id.ToString());
                    if (universeObject != null && linkedSourceId.HasValue)
                    {
                        universeObject.LinkedSourceId = linkedSourceId.Value;
                    }
                }
            }


            // Connections come from the same cache GetLinkedSources fills, so this is one fetch
            // shared by both.
            var connections = GetConnections();

            foreach (var document in GetDocuments())
            {
                foreach(var dataProvider in GetDataProviders(document))
                {
                    // Providers built on a universe are skipped. Their link comes from the
                    // universe pass above.
                    if (dataProvider.DataSourceType == "unv" || dataProvider.DataSourceType == "unx")
                    {
                        continue;    
                    }

                    if (!string.IsNullOrEmpty(dataProvider.DataSourceId))
                    {
                        // DataSourceId holds a connection id as a string and is compared with
                        // Id.ToString(). Connection 9 matches DataSourceId "9".
                        var linkedSource = connections.FirstOrDefault(x => x.Id.ToString() == dataProvider.DataSourceId);

                        if (linkedSource != null)
                        {
                            // Same external id form as the provider datasets, for example
                            // DOC12.DP0.
                            var datasetExternalId = "DOC" + document.Id + "." + dataProvider.Id;

                            var dataset = objects.FirstOrDefault(x => x.ExternalId == datasetExternalId);

                            // The same connection id string that GetLinkedSources used as the
                            // external id.
                            var linkedSourceId = linkedSourceIdResolver.FindIdByExternalId(linkedSource.Id.ToString());

                            if (dataset != null && linkedSourceId.HasValue)
                            {
                                dataset.LinkedSourceId = linkedSourceId.Value;
                            }
                        }
                    }


                }

            }

        }


        /// <summary>
        /// Returns the text inside each [ ] pair in order of appearance, duplicates included, which
        /// is why callers apply Distinct. Null, empty or whitespace input yields an empty list. The
        /// pattern needs at least one character and stops at the first ]. So [] gives nothing, [A]
        /// [B] gives A and B, and [a[b]] gives a[b, because an inner [ is allowed but the first ]
        /// ends the match.
        /// </summary>
        public static List<string> GetStringsBetweenSquareBrackets(string input)
        {
            var result = new List<string>();

            if (string.IsNullOrWhiteSpace(input))
            {
                return result;
            }

            string pattern = @"\[([^\]]+)\]";

            foreach (Match match in Regex.Matches(input, pattern))
            {

                // Group 1 holds the content without the brackets.
                result.Add(match.Groups[1].Value);
            }

            return result;
        }

    }
}
