/*
 * Reads a tabular Analysis Services database through its object model and turns its tables,
 * columns, measures, relationships and key columns into synchronization objects. Each read covers
 * either the whole model or one named perspective. It also lists the model's data sources as
 * linked sources and ties each table to one of them by the source name found in its first
 * partition. It then builds data lineage for new tables by parsing partition M expressions and SQL
 * queries. The lazily loaded Database property is the state every method shares. Lineage work may
 * run in parallel, with results gathered in a concurrent bag.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Data.SsasTabular.Helpers;
using Brivitro.App.Helpers.DataLineage;
using Brivitro.App.Helpers.LinkedSources;
using Brivitro.App.Tools;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Helpers.Extensions;
using Brivitro.Helpers.Threading;
using Brivitro.Import.QueryCommands;
using Brivitro.Import.Tools;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Constraints;
using Brivitro.Model.Data.Tables.Relations;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Model.Enums;
using Microsoft.AnalysisServices;
using Brivitro.Import.Models;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.Interfaces;
using Brivitro.App.Tools.Exceptions;
using Brivitro.Model.Data.Documentations;
using Brivitro.Shared.Enums;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.SSAS;
using Microsoft.AnalysisServices.Tabular;
using Table = Microsoft.AnalysisServices.Tabular.Table;
using Database = Microsoft.AnalysisServices.Database;
using Measure = Microsoft.AnalysisServices.Tabular.Measure;
using PerspectiveMeasure = Microsoft.AnalysisServices.Tabular.PerspectiveMeasure;
using Relationship = Microsoft.AnalysisServices.Tabular.Relationship;
using Brivitro.App.Data.PowerBiReportsAndDatasets.Helpers;

namespace Brivitro.App.Data.SsasTabular
{
    /// <summary>
    /// Synchronizer for tabular models: metadata comes from the loaded model's collections, and the
    /// perspective setting decides which collections are read.
    /// </summary>
    internal class SynchronizeSsasTabular : SynchronizeDatabaseQuery, ISynchronizeDatabase
    {
        /// <summary>
        /// Tabular command set, built once in the constructor from the same parameters the base
        /// class receives.
        /// </summary>
        private readonly SynchronizeSsasTabularQueryCommands commands;
        /// <summary>
        /// Cached database; stays null until Database is first read, and stays null again if the
        /// lookup found nothing.
        /// </summary>
        private Database database;

        /// <summary>
        /// Exposes the tabular command set under the base class's Commands contract.
        /// </summary>
        public override SynchronizeSsasTabularQueryCommands Commands
        {
            get { return commands; }
        }

        /// <summary>
        /// Passes the parameters to the base class and builds the matching command set from the
        /// same object.
        /// </summary>
        public SynchronizeSsasTabular(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
            commands = new SynchronizeSsasTabularQueryCommands(synchronizeParameters);
        }

        /// <summary>
        /// Connects to the server and finds the database by name on first access, then reuses it. A
        /// null result is not stored as found, so every later read repeats the server lookup until
        /// a database is returned.
        /// </summary>
        public Database Database
        {
            get
            {
                if (database == null)
                {
                    var server = CommandsWithTimeout.SSAS(SynchronizeParameters.Connection);
                    database = server.Databases?.FindByName(SynchronizeParameters.DatabaseName);
                }
                return database;
            }
        }

        /// <summary>
        /// Perspective name selects the source. When it equals the model name, every model table is
        /// read; otherwise the tables of that perspective are read. An unknown perspective yields
        /// an empty successful list. Object types other than Table and View also give an empty
        /// successful list. Any exception is passed to the handler and turned into a failed result.
        /// </summary>
        public override ObjectsSynchronizationResult GetObjects(ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
        {
            List<ObjectSynchronizationObject> objects = new List<ObjectSynchronizationObject>();
            try
            {
                // An empty perspective fails here, while GetColumns treats the same case as an
                // empty success.
                if (String.IsNullOrEmpty(SynchronizeParameters.Perspective))
                {
                    return new ObjectsSynchronizationResult(false);
                }
                List<NamedMetadataObject> dbObjects = new List<NamedMetadataObject>();
                switch (query.ObjectType)
                {
                    case FilterObjectTypeEnum.FilterObjectType.Table:
                        // The model's own name acts as the marker for the whole model, so no
                        // perspective lookup is done in this branch.
                        if (SynchronizeParameters.Perspective == Database?.Model.Name)
                        {
                            var tableCollection = Database?.Model.Tables;
                            if (tableCollection != null)
                            {
                                // The filter is applied per table name with the requested object
                                // type, so the same table can pass under one type and not another.
                                var tables = tableCollection.Where(x => !SynchronizeParameters.IsObjectFilteredOut(x.Name, query.ObjectType))
                                    .ToList();
                                dbObjects.AddRange(tables);
                            }
                        }
                        else
                        {
                            var perspectiveTableCollection = Database?.Model.Perspectives.Find(SynchronizeParameters.Perspective)?.PerspectiveTables;
                            if (perspectiveTableCollection != null)
                            {
                                var perspectiveTables = perspectiveTableCollection.Where(x => !SynchronizeParameters.IsObjectFilteredOut(x.Name, query.ObjectType))
                                    .ToList();
                                dbObjects.AddRange(perspectiveTables);
                            }
                        }
                        break;
                    // Views are served from the same tables as the Table case; only the object
                    // type handed to the filter differs.
                    case FilterObjectTypeEnum.FilterObjectType.View:
                        if (SynchronizeParameters.Perspective == Database?.Model.Name)
                        {
                            var tableCollection = Database?.Model.Tables;
                            if (tableCollection != null)
                            {
                                var tables = tableCollection.Where(x => !SynchronizeParameters.IsObjectFilteredOut(x.Name, query.ObjectType)).ToList();
                                dbObjects.AddRange(tables);
                            }
                        }
                        else
                        {
                            var perspectiveTableCollection = Database?.Model.Perspectives.Find(SynchronizeParameters.Perspective)?.PerspectiveTables;
                            if (perspectiveTableCollection != null)
                            {
                                var perspectiveTables = perspectiveTableCollection.Where(x => !SynchronizeParameters.IsObjectFilteredOut(x.Name, query.ObjectType))
                                    .ToList();
                                dbObjects.AddRange(perspectiveTables);
                            }
                        }
                        break;
                }
                // Each collected entry is either a model Table or a PerspectiveTable. Both are
                // wrapped the same way, and custom field data is fetched again for every object.
                foreach (NamedMetadataObject nmo in dbObjects)
                {
                    ObjectSynchronizationForSsasTabularObject objectSynchronizationForSsasTabular = new ObjectSynchronizationForSsasTabularObject(nmo,
                        GetCustomFieldsData());
                    objects.Add(objectSynchronizationForSsasTabular);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler?.Handle(ex, prefixMessage: null, caption: errorMessageCaption,
                    progressManager: ProgressManager);
                return new ObjectsSynchronizationResult(false);
            }
            return new ObjectsSynchronizationResult(true, objects);
        }

        /// <summary>
        /// Collects every column of the selected tables first, then every measure, each wrapped as
        /// a column entry. Measures get a fallback position after the entries already gathered.
        /// Empty selections or an empty perspective give an empty successful result. Any exception,
        /// for example from building a custom field dictionary, fails the whole call.
        /// </summary>
        public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            List<ColumnSynchronizationObject> columns = new List<ColumnSynchronizationObject>();
            try
            {
                // This projection is lazy, so each Contains below enumerates the incoming rows
                // again.
                IEnumerable<string> tablesToSynchronize = objectsToSynchronize.Select(t => t.Name);
                if (tablesToSynchronize == null || !tablesToSynchronize.Any() ||
                    String.IsNullOrEmpty(value: SynchronizeParameters.Perspective))
                {
                    return new ColumnsSynchronizationResult(true, columns);
                }
                if (SynchronizeParameters.Perspective == Database?.Model.Name)
                {
                    // Table names are matched exactly against the model's table names.
                    IEnumerable<Column> dbColumns = Database?.Model.Tables?.Where(t => tablesToSynchronize.Contains(t.Name))
                        .SelectMany(s => s.Columns);
                    if (dbColumns != null)
                    {
                        foreach (Column column in dbColumns)
                        {
                            // The ordinal-to-property map is rebuilt for every column. Duplicate
                            // ordinal positions make ToDictionary throw, which lands in the catch.
                            var columnSynchronizationObjectForSsas = new ColumnSynchronizationForSsasObject(
                                column,
                                GetCustomFieldsData(),
                                HasImportUsingCustomFields
                                    ? SynchronizeParameters.ObjectsCustomFields.ColumnsCustomFields.ToDictionary(
                                    x => x.OrdinalPosition, x => x.ExtendedPropertyForQueries)
                                    : new Dictionary<int, string>());

                            columns.Add(columnSynchronizationObjectForSsas);
                        }
                    }
                    // Measures are read only after all columns are in the list, so the position
                    // fallback below counts a table's full column set.
                    IEnumerable<Measure> dbMeasures = Database?.Model.Tables?.Where(t => tablesToSynchronize.Contains(t.Name))
                        .SelectMany(s => s.Measures);
                    if (dbMeasures != null)
                    {
                        foreach (Measure measure in dbMeasures)
                        {
                            var columnSynchronizationObjectForSsas = new ColumnSynchronizationForSsasObject(measure, GetCustomFieldsData());

                            // The fallback is used only when the wrapper did not set a position.
                            // It counts entries already collected under the measure's table name,
                            // including earlier measures. Example: Sales has 5 columns, so its
                            // first positionless measure gets 5 and the next gets 6.
                            if (!columnSynchronizationObjectForSsas.Position.HasValue)
                            {
                                if (!string.IsNullOrEmpty(measure?.Table?.Name))
                                {
                                    columnSynchronizationObjectForSsas.Position =
                                        columns.Where(c => c.TableName == measure.Table.Name).Count();
                                }
                            }

                            columns.Add(columnSynchronizationObjectForSsas);
                        }
                    }
                }
                else
                {
                    // A perspective that cannot be found gives null through the null-conditional
                    // chain, and the column step is skipped.
                    IEnumerable<PerspectiveColumn> dbColumns = Database?.Model.Perspectives.Find(SynchronizeParameters.Perspective)?.PerspectiveTables
                        ?.Where(t => tablesToSynchronize.Contains(t.Name)).SelectMany(t => t.PerspectiveColumns);
                    if (dbColumns != null)
                    {
                        foreach (PerspectiveColumn perspectiveColumn in dbColumns)
                        {
                            var columnSynchronizationObjectForSsas = new ColumnSynchronizationForSsasObject(perspectiveColumn, GetCustomFieldsData(),
                                HasImportUsingCustomFields
                                    ? SynchronizeParameters.ObjectsCustomFields.ColumnsCustomFields.ToDictionary(
                                    x => x.OrdinalPosition, x => x.ExtendedPropertyForQueries)
                                    : new Dictionary<int, string>());

                            // Here the count uses entries whose TableName equals the perspective's
                            // name and whose type is the view type, plus one. Example: three such
                            // entries already collected give position 4.
                            if (!columnSynchronizationObjectForSsas.Position.HasValue)
                            {
                                if (!string.IsNullOrEmpty(perspectiveColumn.PerspectiveTable?.Perspective?.Name))
                                {
                                    columnSynchronizationObjectForSsas.Position =
                                        columns.Where(c => c.TableName == perspectiveColumn.PerspectiveTable.Perspective.Name
                                        && c.TableType == SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.View)).Count() + 1;
                                }
                            }

                            columns.Add(columnSynchronizationObjectForSsas);
                        }
                    }
                    // The perspective is looked up again by name; a missing one skips measures the
                    // same way.
                    IEnumerable<PerspectiveMeasure> dbMeasures = Database?.Model.Perspectives.Find(SynchronizeParameters.Perspective)?.PerspectiveTables
                        ?.Where(t => tablesToSynchronize.Contains(t.Name)).SelectMany(s => s.PerspectiveMeasures);
                    if (dbMeasures != null)
                    {
                        foreach (PerspectiveMeasure perspectiveMeasure in dbMeasures)
                        {
                            var columnSynchronizationObjectForSsas = new ColumnSynchronizationForSsasObject(perspectiveMeasure, GetCustomFieldsData());

                            // Same fallback as for model measures, counted by the perspective
                            // table's name. Example: 4 entries already under that table give
                            // position 4.
                            if (!columnSynchronizationObjectForSsas.Position.HasValue)
                            {
                                if (!string.IsNullOrEmpty(perspectiveMeasure?.PerspectiveTable?.Name))
                                {
                                    columnSynchronizationObjectForSsas.Position =
                                        columns.Where(c => c.TableName == perspectiveMeasure.PerspectiveTable.Name).Count();
                                }
                            }

                            columns.Add(columnSynchronizationObjectForSsas);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler?.Handle(ex, prefixMessage: null, caption: errorMessageCaption,
                    progressManager: ProgressManager);
                return new ColumnsSynchronizationResult(false);
            }
            return new ColumnsSynchronizationResult(true, columns);
        }

        /// <summary>
        /// The model is not counted ahead of the import, as for a multidimensional database.
        /// </summary>
        public override bool CountObjects(ImportQuery query) => false;

        /// <summary>
        /// Tabular models report no dependencies; the result is an empty success.
        /// </summary>
        public override DependenciesSynchronizationResult GetDependencies(string query)
        {
            return new DependenciesSynchronizationResult(true);
        }

        /// <summary>
        /// Keeps every model relationship whose from-side or to-side table is among the selected
        /// ones, whatever the perspective. Each relationship is cast to the single-column kind.
        /// Cast throws for any other kind in that set, and the catch then fails the whole result.
        /// </summary>
        public override RelationsSynchronizationResult GetRelations(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            List<RelationSynchronizationObject> relations = new List<RelationSynchronizationObject>();
            try
            {
                IEnumerable<string> tablesToSynchronize = objectsToSynchronize.Select(t => t.Name);
                if (tablesToSynchronize != null && tablesToSynchronize.Any())
                {
                    var dbRelations = Database?.Model.Relationships?.Where(r =>
                        tablesToSynchronize.Contains(r.FromTable?.Name) || tablesToSynchronize.Contains(r.ToTable?.Name));
                    if (dbRelations != null)
                    {
                        foreach (SingleColumnRelationship relation in dbRelations.Cast<SingleColumnRelationship>())
                        {
                            // Schema names are passed empty on both ends. Each end's database name
                            // comes from its own table's model.
                            RelationSynchronizationObjectForSSAS relationSynchronizationObjectForSSAS =
                                new RelationSynchronizationObjectForSSAS(
                                    new SsasRelation(relation.FromTable?.Model?.Database?.Name, relation.FromTable?.Name, string.Empty, relation.FromColumn?.Name,
                                    relation.ToTable?.Model?.Database?.Name, relation.ToTable?.Name, string.Empty, relation.ToColumn?.Name),
                                    GetCustomFieldsData());

                            relations.Add(relationSynchronizationObjectForSSAS);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike GetObjects and GetColumns, the exception message is also passed as the
                // prefix text.
                ExceptionHandler?.Handle(ex, ex.Message, caption: errorMessageCaption,
                    progressManager: ProgressManager);
                return new RelationsSynchronizationResult(false);
            }
            return new RelationsSynchronizationResult(true, relations);
        }

        /// <summary>
        /// Tabular models report no triggers.
        /// </summary>
        public override TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new TriggersSynchronizationResult(true);
        }

        /// <summary>
        /// Treats each column flagged both key and unique as a primary-style constraint, type "P",
        /// named after the column itself. When the whole model is chosen, model columns are read.
        /// Otherwise the perspective comes from the import row's Perspective value. Find is
        /// dereferenced directly there, so an unknown name throws and the catch returns failure.
        /// </summary>
        public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            List<UniqueConstraintSynchronizationObject> uniqueConstraints = new List<UniqueConstraintSynchronizationObject>();
            try
            {
                IEnumerable<string> tablesToSynchronize = objectsToSynchronize.Select(t => t.Name);
                if (tablesToSynchronize != null && tablesToSynchronize.Any() && !String.IsNullOrEmpty(SynchronizeParameters.Perspective))
                {
                    // Reads the lazy property once so both branches work on the same instance.
                    Database dataBase = Database;
                    if (SynchronizeParameters.Perspective == dataBase?.Model.Name)
                    {
                        var dbColumns = dataBase?.Model.Tables.Where(t => tablesToSynchronize.Contains(t.Name))
                            .SelectMany(s => s.Columns).Where(c => c.IsKey && c.IsUnique);
                        if (dbColumns != null)
                        {
                            foreach (Column column in dbColumns)
                            {
                                // The column name is used both as the constraint name and as its
                                // only column.
                                UniqueConstraintSynchronizationObject uniqueConstraint =
                                    new UniqueConstraintSynchronizationObjectForSSAS(
                                        new SsasConstraint(column.Name, column.Table?.Name, string.Empty, SynchronizeParameters.DatabaseName,
                                        column.Name, "P"),
                                        GetCustomFieldsData());

                                uniqueConstraints.Add(uniqueConstraint);
                            }
                        }
                    }
                    else
                    {
                        var dbColumns = dataBase?.Model.Perspectives.Find(SynchronizeParameters.ImportDatabaseRow.Perspective).PerspectiveTables
                            .Where(t => tablesToSynchronize.Contains(t.Name)).SelectMany(s => s.PerspectiveColumns).Where(c => c.Column.IsKey && c.Column.IsUnique);
                        if (dbColumns != null)
                        {
                            foreach (PerspectiveColumn column in dbColumns)
                            {
                                // Key and unique flags come from the underlying model column,
                                // since perspective columns only reference it.
                                UniqueConstraintSynchronizationObject uniqueConstraint =
                                    new UniqueConstraintSynchronizationObjectForSSAS(
                                        new SsasConstraint(column.Name, column.PerspectiveTable?.Name, string.Empty, SynchronizeParameters.DatabaseName,
                                        column.Name, "P"),
                                        GetCustomFieldsData());

                                uniqueConstraints.Add(uniqueConstraint);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, progressManager: ProgressManager);
                return new UniqueConstraintsSynchronizationResult(false);
            }
            return new UniqueConstraintsSynchronizationResult(true, uniqueConstraints);
        }

        /// <summary>
        /// Tabular models report no parameters.
        /// </summary>
        public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize,
            bool canReadParameters = true)
        {
            return new ParametersSynchronizationResult(true);
        }

        /// <summary>
        /// Builds one linked-source row per structured data source and one per provider data source
        /// that has a connection string. Documented databases are loaded once into a context for
        /// matching. Every row passes through RemoveSensitiveData before being returned.
        /// </summary>
        public override List<LinkedSourceRow> GetLinkedSources()
        {
            List<LinkedSourceRow> result = new List<LinkedSourceRow>();

            DataLineageContext context = new DataLineageContext()
            {
                DatabasesList = App.StaticData.UnitOfWork.Database.GetData(),
            };

            // Returns an empty list when no database was found or its DataSources collection is
            // null.
            if (Database?.DataSources == null)
            {
                return result;
            }

            foreach (StructuredDataSource sds in Database.Model.DataSources.OfType<StructuredDataSource>())
            {
                // When connection details cannot be prepared, the whole method returns null, and
                // rows already gathered are dropped.
                List<IConnectionDetailRow> connectionDetails = SsasTabularHelper.PrepareConnectionDetails(sds);
                if (connectionDetails == null)
                {
                    return null;
                }
                var server = sds?.ConnectionDetails?.Address?.Server;
                var database = sds?.ConnectionDetails?.Address?.Database;
                var path = sds?.ConnectionDetails?.Address?.Path;
                // Matching is tried by server and database first. The path is tried only when that
                // finds nothing and a path is present.
                IEnumerable<int> documentationsIds = GetDocumentationsIdsForDatasets(server, database, context);
                if (documentationsIds.IsNullOrEmpty() && !String.IsNullOrWhiteSpace(path))
                {
                    documentationsIds = GetDocumentationsIdsForDatasets(path, context);
                }
                // A match makes an Import row tied to the first documented database and its SQL
                // dialect. Without a match the row is Static, with no dialect and no source id.
                if (documentationsIds.Any())
                {
                    LinkedSourceRow linkedSourceRow = new LinkedSourceRow(
                    name: sds.Name,
                    databaseId: SynchronizeParameters.ImportDatabaseRow.IdValue,
                    source: UserTypeEnum.UserType.Import,
                    sqlDialect: SqlDialectHelper.GetSqlDialectByDatabaseId(documentationsIds.FirstOrDefault()),
                    connectionDetails: connectionDetails,
                    sourceDatabaseId: documentationsIds.FirstOrDefault()
                    );

                    result.Add(LinkedSourcesHelper.RemoveSensitiveData(linkedSourceRow));
                }
                else
                {
                    LinkedSourceRow dataSource = new LinkedSourceRow(
                        name: sds.Name,
                        databaseId: SynchronizeParameters.ImportDatabaseRow.IdValue,
                        source: UserTypeEnum.UserType.Static,
                        sqlDialect: null,
                        connectionDetails: connectionDetails,
                        sourceDatabaseId: null
                    );

                    result.Add(LinkedSourcesHelper.RemoveSensitiveData(dataSource));
                }
            }

            // Provider sources are always Static rows, even when a documented database matches.
            // The first matched id, if any, still sets the dialect and the source id.
            foreach (ProviderDataSource pds in Database.Model.DataSources.OfType<ProviderDataSource>())
            {
                if (!string.IsNullOrEmpty(pds.ConnectionString))
                {
                    Brivitro.Model.Data.DataLineage.ConnectionDetails connectionDetails = LinkedSourcesHelper.GetConnectionDetailsFromConnectionString(pds.ConnectionString);
                    var documentationsIds = LinkedSourcesHelper.GetDocumentationsIds(context.DatabasesList, connectionDetails);
                    var sqlDialect = SqlDialectHelper.GetSqlDialectByDatabaseId(documentationsIds.FirstOrDefault());

                    LinkedSourceRow dataSource = new LinkedSourceRow(
                        name: pds.Name,
                        databaseId: SynchronizeParameters.ImportDatabaseRow.IdValue,
                        source: UserTypeEnum.UserType.Static,
                        sqlDialect: sqlDialect,
                        connectionDetails: LinkedSourcesHelper.GetPropertiesOfDataSource(pds.ConnectionString),
                        sourceDatabaseId: documentationsIds.FirstOrDefault()
                    );

                    result.Add(LinkedSourcesHelper.RemoveSensitiveData(dataSource));
                }
            }

            return result;
        }

        /// <summary>
        /// Looks up documented databases by server and database name as given. When nothing
        /// matches, it retries once with the server text passed through
        /// TruncateServerDetailAtColon.
        /// </summary>
        private IEnumerable<int> GetDocumentationsIdsForDatasets(string server, string database, DataLineageContext dataLineageContext)
        {
            IEnumerable<int> documentationsIds;
            documentationsIds = PowerBiLineagesHelper.GetDocumentationsIds(dataLineageContext.DatabasesList, server, database);
            if (documentationsIds.IsNullOrEmpty())
            {
                string serverTruncated = PowerBiHelper.TruncateServerDetailAtColon(server);
                documentationsIds = PowerBiLineagesHelper.GetDocumentationsIds(dataLineageContext.DatabasesList, serverTruncated, database);
            }

            return documentationsIds;
        }

        /// <summary>
        /// Same two-step lookup keyed by a single location string; GetLinkedSources calls it with
        /// the data source path.
        /// </summary>
        private IEnumerable<int> GetDocumentationsIdsForDatasets(string server, DataLineageContext dataLineageContext)
        {
            IEnumerable<int> documentationsIds;
            documentationsIds = PowerBiLineagesHelper.GetDocumentationsIds(dataLineageContext.DatabasesList, server);
            if (documentationsIds.IsNullOrEmpty())
            {
                string serverTruncated = PowerBiHelper.TruncateServerDetailAtColon(server);
                documentationsIds = PowerBiLineagesHelper.GetDocumentationsIds(dataLineageContext.DatabasesList, serverTruncated);
            }

            return documentationsIds;
        }
        /// <summary>
        /// Sets LinkedSourceId on each synchronized Table row whose name and database match a model
        /// table. Only the table's first partition is examined. For a query partition, the source
        /// is its data source. For an M partition, the source is the one name found in the
        /// expression. Lineage steps later skip rows without a LinkedSourceId.
        /// </summary>
        public override void GetLinkedSourcesForObjects(IEnumerable<ObjectRow> objects, LinkedSourceIdResolver linkedSourceIdResolver)
        {
            foreach (var table in Database?.Model.Tables)
            {
                var objectToSync = objects
                    .Where(x => x.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.Table &&
                                 x.Name == table.Name &&
                                 x.DatabaseName == table.Model?.Database?.Name)
                    .FirstOrDefault();

                if (objectToSync != null)
                {
                    string sourceName = string.Empty;

                    // Calculated tables have no external source, so their row is left untouched.
                    if (table.Partitions?.FirstOrDefault()?.Source is CalculatedPartitionSource)
                    {
                        continue;
                    }
                    else if (table.Partitions?.FirstOrDefault()?.Source is QueryPartitionSource queryPartitionSource)
                    {
                        sourceName = queryPartitionSource.DataSource?.Name;
                    }

                    // Example: an expression naming #"Warehouse" both in Source and in
                    // Value.NativeQuery yields one distinct name, which is used. Two different
                    // names leave sourceName empty, and the row is not changed.
                    if (table.Partitions?.FirstOrDefault()?.Source is MPartitionSource mPartitionSource)
                    {
                        var sourceNames = GetSourceNames(mPartitionSource.Expression);
                        if (sourceNames != null && sourceNames.Count == 1)
                        {
                            sourceName = sourceNames.FirstOrDefault();
                        }
                    }

                    // The name is resolved through the resolver built from the linked sources, and
                    // its result is written even when it finds nothing usable.
                    if (!String.IsNullOrEmpty(sourceName))
                    {
                        var id = linkedSourceIdResolver.FindIdByName(sourceName);
                        objectToSync.LinkedSourceId = id;
                    }
                }
            }
        }

        /// <summary>
        /// Lineage here comes only from table partitions; all rows are gathered into a new list.
        /// </summary>
        public override List<DataProcessRow> GetDataLineage(DataLineageCache dataLineageCache,
            CancellationToken cancellationToken)
        {
            List<DataProcessRow> dataProcessesList = new List<DataProcessRow>();

            dataProcessesList.AddRange(GetDataLineageForTables(cancellationToken));

            return dataProcessesList;
        }
        /// <summary>
        /// Only Table rows marked New in this import are processed. Column summaries for the
        /// database are loaded once and shared read-only by every worker. Workers add to a
        /// ConcurrentBag, so the returned list has no guaranteed order. Parallelism can be turned
        /// off through configuration, in which case tables run one after another on the calling
        /// thread.
        /// </summary>
        private List<DataProcessRow> GetDataLineageForTables(CancellationToken cancellationToken)
        {
            ConcurrentBag<DataProcessRow> dataProcessesList = new ConcurrentBag<DataProcessRow>();

            // Lazy query over the import rows, enumerated by whichever loop runs below.
            var tables = SynchronizeParameters.ImportDatabaseRow.TableRows.Where(x => x.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.Table
            && x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.New);
            List<ColumnRowSummary> columns = App.StaticData.UnitOfWork.Column.GetColumnsForLineageByDatabaseId(SynchronizeParameters.DatabaseId).ToList();

            if (!ConfigHelper.BlockParallelDataLineageImport())
            {
                ParallelOptions options = new ParallelOptions
                {
                    MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism()
                };

                Parallel.ForEach(tables, options, (table) =>
                {
                    AddTableProcess(table, columns, dataProcessesList, cancellationToken);
                });
            }
            else
            {
                foreach (var table in tables)
                {
                    AddTableProcess(table, columns, dataProcessesList, cancellationToken);
                }
            }

            return dataProcessesList.ToList();
        }

        /// <summary>
        /// Cancellation is checked once per table, before any partition work. The model table must
        /// match both name and database name. Unlike GetLinkedSourcesForObjects, every partition is
        /// processed here, not only the first.
        /// </summary>
        private void AddTableProcess(ObjectRow table, List<ColumnRowSummary> columns, ConcurrentBag<DataProcessRow> dataProcessesList, CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested || Database?.Model?.Tables == null)
            {
                return;
            }

            var tableFromModel = FindMatchingTable(table, Database?.Model?.Tables);

            if (tableFromModel is null)
            {
                return;
            }

            var partitions = tableFromModel.Partitions;

            if (partitions.IsNullOrEmpty())
            {
                return;
            }

            foreach (var partition in partitions)
            {
                ProcessPartition(table, columns, partition, dataProcessesList, cancellationToken);
            }
        }

        /// <summary>
        /// Dispatches by partition source kind. Calculated sources add nothing. Any source kind
        /// other than the three handled falls through and also adds nothing.
        /// </summary>
        private void ProcessPartition(ObjectRow table, List<ColumnRowSummary> columns, Microsoft.AnalysisServices.Tabular.Partition partition,
        ConcurrentBag<DataProcessRow> dataProcessesList, CancellationToken cancellationToken)
        {
            if (table == null || partition?.Source == null)
            {
                return;
            }

            switch (partition.Source)
            {
                case CalculatedPartitionSource:
                    return;
                case MPartitionSource mPartitionSource:
                    {
                        ProcessMPartition(table, columns, mPartitionSource, dataProcessesList, cancellationToken);
                        return;
                    }
                case QueryPartitionSource queryPartitionSource:
                    ProcessQueryPartition(table, columns, queryPartitionSource, dataProcessesList, cancellationToken);
                    return;
            }
        }

        /// <summary>
        /// Builds a process that holds the M expression as its script and parses the tables the
        /// expression navigates to. It links those to the table's linked source. It then also runs
        /// the generator for each native query in the same expression. Both steps can add processes
        /// for the same table.
        /// </summary>
        private void ProcessMPartition(ObjectRow table, List<ColumnRowSummary> columns, MPartitionSource mPartitionSource,
            ConcurrentBag<DataProcessRow> dataProcessesList, CancellationToken cancellationToken)
        {
            if (string.IsNullOrEmpty(mPartitionSource?.Expression))
            {
                return;
            }

            DataProcessRow dataProcess = CreateDataProcess(table, mPartitionSource.Expression);

            List<TableInfo> tablesFromParsing = ExtractTableInfo(mPartitionSource.Expression);

            if (tablesFromParsing == null || dataProcess == null)
            {
                return;
            }

            ProcessExtractedTables(table, tablesFromParsing, dataProcess, dataProcessesList);

            ProcessNativeQueries(table, columns, mPartitionSource.Expression, dataProcessesList, cancellationToken);
        }

        /// <summary>
        /// Table-level flows need a linked source with documented tables; either missing ends this
        /// step without adding anything.
        /// </summary>
        private void ProcessExtractedTables(ObjectRow table, List<TableInfo> tableInfos, DataProcessRow dataProcess,
            ConcurrentBag<DataProcessRow> dataProcessesList)
        {
            if (table?.LinkedSourceId == null)
            {
                return;
            }

            var linkedTables = LinkedSourcesHelper.GetTablesForLinkedSourceId(table.LinkedSourceId);

            if (linkedTables.IsNullOrEmpty())
            {
                return;
            }

            ProcessDataFlows(table, linkedTables, dataProcess, dataProcessesList, tableInfos);
        }

        /// <summary>
        /// Sends each Value.NativeQuery found in the M expression through the data flow generator,
        /// one run per match. Each query's text is stored in the row's Definition before the row
        /// goes to the generator. Later matches overwrite earlier ones, so after two native queries
        /// Definition holds the second.
        /// </summary>
        private void ProcessNativeQueries(ObjectRow table, List<ColumnRowSummary> columns, string expression,
            ConcurrentBag<DataProcessRow> dataProcessesList, CancellationToken cancellationToken)
        {
            // Captures the source name, the query text, and any optional third argument. The lazy
            // Query group with Singleline lets the query span several lines. A quoted query is read
            // as one whole M string, commas included; otherwise, with two arguments, Query runs to
            // the last ")" of the match.
            var matchesNativeQuery = Regex.Matches(expression, @"Value\.NativeQuery\(#""(?<SourceName>.+?)"",\s*(?<Query>""(?:[^""]|"""")*""|.+?)(?:,\s*(?<Parameter>.+))?\)",
                            RegexOptions.IgnoreCase | RegexOptions.Singleline);

            foreach (Match match in matchesNativeQuery)
            {
                if (match.Success)
                {
                    string sourceName = match.Groups["SourceName"].Value;

                    string query = match.Groups["Query"].Value.Trim();
                    // Strips one pair of surrounding quotes from a quoted M string. Doubled quotes
                    // inside the text stay doubled.
                    if (query.StartsWith("\"") && query.EndsWith("\""))
                    {
                        query = query.Substring(1, query.Length - 2);
                    }

                    // The source name only gates this step. The generator takes its databases from
                    // the row's LinkedSourceId instead.
                    if (!string.IsNullOrWhiteSpace(sourceName) && !string.IsNullOrWhiteSpace(query))
                    {
                        table.Definition = query;
                        ExecuteDataFlowGenerator(table, columns, dataProcessesList, cancellationToken);
                    }
                }
            }
        }

        /// <summary>
        /// SQL from a query partition goes through the same generator path as a native query, also
        /// through the row's Definition.
        /// </summary>
        private void ProcessQueryPartition(ObjectRow table, List<ColumnRowSummary> columns,
            QueryPartitionSource queryPartitionSource,
            ConcurrentBag<DataProcessRow> dataProcessesList, CancellationToken cancellationToken)
        {
            if (string.IsNullOrWhiteSpace(queryPartitionSource?.Query))
            {
                return;
            }

            table.Definition = queryPartitionSource.Query;
            ExecuteDataFlowGenerator(table, columns, dataProcessesList, cancellationToken);
        }

        /// <summary>
        /// Runs the data flow generator for one table row and adds every process it returns to the
        /// shared bag. Each call opens its own unit of work, so parallel workers do not share one,
        /// and disposes it when done. Rows without a linked source, or whose linked source has no
        /// databases, are skipped. Exceptions during generation are swallowed, so the table adds
        /// nothing. Exceptions thrown while creating the generator are not caught here.
        /// </summary>
        private void ExecuteDataFlowGenerator(ObjectRow table, List<ColumnRowSummary> columns,
            ConcurrentBag<DataProcessRow> dataProcessesList, CancellationToken cancellationToken)
        {
            if (table?.LinkedSourceId == null)
            {
                return;
            }

            using (var unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create().Value)
            {
                var databasesListForGenerator = LinkedSourcesHelper.GetDatabasesForLinkedSourceId(table.LinkedSourceId, unitOfWork);

                if (databasesListForGenerator.IsNullOrEmpty())
                {
                    return;
                }

                var generator = new DataFlowGenerator("Default process",
                        columns,
                        string.Empty,
                        SynchronizeParameters.ImportDatabaseRow,
                        null,
                        databasesListForGenerator,
                        null,
                        unitOfWork);

                try
                {
                    // With no SQL language recorded for the linked source, GetValueOrDefault falls
                    // back to the enum's default value.
                    var sqlLanguage = DataFlowHelper.GetSqlLanguage(unitOfWork, table.LinkedSourceId).GetValueOrDefault();
                    var dataFlowResults = generator.Generate(new List<ObjectRow> { table }, sqlLanguage, cancellationToken, ProgressManager);

                    if (dataFlowResults != null)
                    {
                        var processRows = dataFlowResults.GetAllProcesses();
                        foreach (var process in processRows)
                        {
                            dataProcessesList.Add(process);
                        }
                    }
                }
                catch (Exception)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Adds the synchronized table as the single outflow, then one inflow per parsed table
        /// found among the linked source's documented tables, each with column-level lineage. The
        /// process reaches the shared list only when at least one inflow matched; otherwise it is
        /// discarded, outflow included.
        /// </summary>
        private void ProcessDataFlows(ObjectRow table, List<TableObject> linkedTables, DataProcessRow dataProcess,
            ConcurrentBag<DataProcessRow> dataProcessesList, 
            List<TableInfo> tablesFromParsing)
        {
            DataFlowRow outflow = new DataFlowRow(dataProcess, new SynchronizationDataFlowObject(table, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)),
                ManagingRowsEnum.ManagingRows.New)
            {
                LineageSource = dataProcess.LineageSource
            };
            dataProcess.OutflowRows.Add(outflow);

            foreach (var sourceTable in tablesFromParsing)
            {
                TableObject inputTable = FindInputTable(linkedTables, sourceTable);

                if (inputTable != null)
                {
                    DataFlowRow inflow = new DataFlowRow(dataProcess, new SynchronizationDataFlowObject(inputTable, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)),
                        ManagingRowsEnum.ManagingRows.New)
                    {
                        LineageSource = dataProcess.LineageSource
                    };
                    dataProcess.InflowRows.Add(inflow);

                    // Source columns are the model table's columns found by name alone. They are
                    // fetched again and mapped again for every matched inflow.
                    var dbColumns = GetSourceColumns(table, Database.Model.Tables);

                    if (!dbColumns.IsNullOrEmpty())
                    {
                        dataProcess.Columns.AddRange(GetTablesColumnsLineage(inflow, outflow, dbColumns, dataProcess));
                    }
                }
            }

            if (dataProcess.InflowRows.Any())
            {
                dataProcessesList.Add(dataProcess);
            }
        }

        /// <summary>
        /// Pairs model data columns with documented columns on both sides. A DataColumn's
        /// SourceColumn is looked up among the inflow table's columns, and its Name among the
        /// outflow table's columns. Both must be found, matching exactly and taking the first hit.
        /// Example: a column named "Customer" with SourceColumn "CustName" links inflow CustName to
        /// outflow Customer. Columns of other kinds, such as calculated ones, are skipped.
        /// </summary>
        private List<DataLineageColumnsFlowRow> GetTablesColumnsLineage(DataFlowRow dataFlowRowIn, DataFlowRow dataFlowRowOut, List<Column> sourceColumns,
            DataProcessRow dataProcess)
        {
            List<DataLineageColumnsFlowRow> result = new List<DataLineageColumnsFlowRow>();

            using (var unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create())
            {
                List<ColumnObject> inflowColumns = unitOfWork.Value.Column.GetDataByTable(dataFlowRowIn.ObjectId, true);
                List<ColumnObject> outflowColumns = unitOfWork.Value.Column.GetDataByTable(dataFlowRowOut.ObjectId, true);
                foreach (var column in sourceColumns)
                {
                    if (column is DataColumn dataColumn)
                    {
                        ColumnObject inflowColumn = inflowColumns.Where(x => x.Name == dataColumn.SourceColumn).FirstOrDefault();
                        ColumnObject outflowColumn = outflowColumns.Where(x => x.Name == dataColumn.Name).FirstOrDefault();
                        if (inflowColumn != null && outflowColumn != null)
                        {
                            DataLineageColumnsFlowRow dataflowRow = new DataLineageColumnsFlowRow(null)
                            {
                                RowState = ManagingRowsEnum.ManagingRows.New,
                                InflowRow = dataFlowRowIn,
                                InflowColumnId = inflowColumn.ColumnId,
                                InflowColumnName = inflowColumn.Name,
                                InflowColumnPath = inflowColumn.Path,
                                InflowColumnType = "COLUMN",
                                OutflowRow = dataFlowRowOut,
                                OutflowColumnId = outflowColumn.ColumnId,
                                OutflowColumnName = outflowColumn.Name,
                                OutflowColumnPath = outflowColumn.Path,
                                OutflowColumnType = "COLUMN",
                                Source = UserTypeEnum.UserType.Static,
                                LineageSource = dataProcess.LineageSource,
                                ProcessRow = dataProcess,
                            };

                            result.Add(dataflowRow);
                        }
                    }
                }

                return result;
            }
        }
        /// <summary>
        /// Lists every pairing of a Source = #"..." match with a {[Schema=..., Item=...]}
        /// navigation match. Example: one source and two navigation steps give two entries; two
        /// sources and two steps give four. The patterns are greedy and not Singleline, so each
        /// capture runs to the last matching quote on its own line.
        /// </summary>
        private List<TableInfo> ExtractTableInfo(string expression)
        {
            List<TableInfo> sources = new List<TableInfo>();

            var sourceMatches = Regex.Matches(expression, @"Source\s*=\s*#""(?<SourceName>.+)""",
                RegexOptions.IgnoreCase);
            var tableMatches = Regex.Matches(expression, @"\{\[Schema\s*=\s*""(?<Schema>.+)""\s*,\s*Item\s*=\s*""(?<TableName>.+)""\]\}",
                RegexOptions.IgnoreCase);

            foreach (Match match in sourceMatches)
            {
                if (match.Success)     
                {
                    var sourceName = match.Groups["SourceName"].Value;

                    if (!String.IsNullOrWhiteSpace(sourceName))
                    {
                        foreach (Match innerMatch in tableMatches)
                        {
                            if (innerMatch.Success)
                            {
                                sources.Add(new TableInfo
                                {
                                    SourceName = sourceName,
                                    Schema = innerMatch.Groups["Schema"].Value,
                                    TableName = innerMatch.Groups["TableName"].Value
                                });
                            }
                        }
                    }
                }
            }

            return sources;
        }

        /// <summary>
        /// Collects distinct source names from Source = #"..." steps and Value.NativeQuery(#"...")
        /// calls, in first-seen order. The comparison is case-sensitive. The Source pattern is not
        /// anchored, so any identifier ending in Source followed by = #"..." also counts.
        /// </summary>
        private List<string> GetSourceNames(string sourceText)
        {
            List<string> sourceNames = new List<string>();

            var sourceMatches = Regex.Matches(sourceText, @"Source\s*=\s*#""(?<SourceName>.+?)""",
                                RegexOptions.IgnoreCase | RegexOptions.Singleline);
            foreach (Match match in sourceMatches)
            {
                string name = match.Groups["SourceName"]?.Value;
                if (!string.IsNullOrWhiteSpace(name) && !sourceNames.Contains(name))
                {
                    sourceNames.Add(name);
                }
            }

            var nativeQueryMatches = Regex.Matches(sourceText, @"Value\.NativeQuery\(\s*#""(?<SourceName>.+?)""",
                                RegexOptions.IgnoreCase | RegexOptions.Singleline);
            foreach (Match match in nativeQueryMatches)
            {
                string name = match.Groups["SourceName"]?.Value;
                if (!string.IsNullOrWhiteSpace(name) && !sourceNames.Contains(name))
                {
                    sourceNames.Add(name);
                }
            }

            return sourceNames;
        }

        /// <summary>
        /// Matches by table name only, unlike FindMatchingTable, which also compares the database
        /// name; a null collection gives an empty list.
        /// </summary>
        private List<Column> GetSourceColumns(Brivitro.Import.Models.ObjectRow table, TableCollection tables)
        {
            if (tables == null)
            {
                return new List<Column>();
            }

            var sourceColumns = tables.Where(t => t.Name == table.Name)?.SelectMany(s => s.Columns)?.ToList();

            return sourceColumns;
        }

        /// <summary>
        /// Table names compare case-insensitively. The schema must also match unless the parsed
        /// schema is blank, in which case the first table with that name in any schema wins.
        /// Example: parsed dbo and Sales matches DBO.SALES. The parsed source name is not used.
        /// </summary>
        private TableObject FindInputTable(List<TableObject> linkedTables, TableInfo tableFromParsing)
        {         
            if (tableFromParsing == null)
            {
                return null;
            }

            return linkedTables.FirstOrDefault(x => string.Equals(x.Name, tableFromParsing.TableName, StringComparison.OrdinalIgnoreCase) &&                                        
                                                    (String.IsNullOrWhiteSpace(tableFromParsing.Schema) ||
                                                       string.Equals(x.Schema, tableFromParsing.Schema, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// Process is named "Default process", the same name the generator is given, parented to
        /// the table and tagged with the XMLA lineage source.
        /// </summary>
        private DataProcessRow CreateDataProcess(ObjectRow table, string script = null)
        {
            if (table == null)
            {
                return null;
            }

            DataProcessRow dataProcessRow = new DataProcessRow(
                processObject: new SynchronizationDataProcessObject(table, "Default process"),
                 parentObject: table)
            {
                Script = script,
                 LineageSource = LineageSourceEnum.LineageSource.Xmla
            };

            return dataProcessRow;
        }

        /// <summary>
        /// Requires an exact match of both table name and owning database name.
        /// </summary>
        private Microsoft.AnalysisServices.Tabular.Table FindMatchingTable(Brivitro.Import.Models.ObjectRow table, TableCollection tables)
        {
            if (tables == null)
            {
                return null;
            }

            return tables.FirstOrDefault(x => x.Name == table.Name && x.Model?.Database?.Name == table.DatabaseName);
        }

        /// <summary>
        /// One navigation step parsed from an M expression, paired with the source name found in
        /// the same expression.
        /// </summary>
        public class TableInfo
        {
            public string SourceName { get; set; }
            public string Schema { get; set; }
            public string TableName { get; set; }
        }
    }
    


}
