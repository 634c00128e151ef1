/*
 * Reads one Analysis Services multidimensional database through AMO and converts it into the
 * synchronization objects the import pipeline consumes: its cubes, dimensions, data source view
 * tables, columns, cube-to-dimension relations, dimension key constraints, data sources and
 * lineage. The reading methods each open the server through CommandsWithTimeout.SSAS and look the
 * database up by SynchronizeParameters.DatabaseName, so no AMO state is kept between calls. The
 * shared state is SynchronizeParameters and the commands field. GetObjects also writes to stored
 * documentation by backfilling external ids. Most failures go to ExceptionHandler and come back as
 * a failed result or as the partial list gathered so far.
 */
using Brivitro.App.Data.SsasMultidimensional.Helpers;
using Brivitro.App.Data.SsasMultidimensional.Model;
using Brivitro.App.Data.SsasMultidimensional.Processors;
using Brivitro.App.Enums;
using Brivitro.App.Tools;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.QueryCommands;
using Brivitro.Import.Tools;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Model.Data.SSAS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.AnalysisServices;
using Brivitro.Shared.Enums;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Helpers.LinkedSources;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Tables.Constraints;
using Brivitro.App.Helpers.DataLineage;
using Brivitro.Model.Data.Tables.Relations;

namespace Brivitro.App.Data.SsasMultidimensional
{
    class SynchronizeSsasMultidimensional : SynchronizeDatabaseQuery, ISynchronizeDatabase
    {
        /// <summary>
        /// Built once in the constructor from the same parameters given to the base class, and
        /// exposed through the overridden Commands property.
        /// </summary>
        private readonly SynchronizeSsasMultidimensionalQueryCommands commands;
        public override SynchronizeSsasMultidimensionalQueryCommands Commands => commands;

        public SynchronizeSsasMultidimensional(Classes.Synchronize.SynchronizeParameters synchronizeParameters)
            : base(synchronizeParameters)
        {
            commands = new SynchronizeSsasMultidimensionalQueryCommands(synchronizeParameters);
        }

        /// <summary>
        /// Wraps one column-like item (an AMO component, a DataTable or a DataColumn) in a
        /// ColumnSynchronizationForSsasMultidimensionalObject, choosing the constructor by runtime
        /// type, and appends it to synchronizationColumns. When the wrapper has no position but has
        /// a table name, its position is the count of columns already in the list with the same
        /// table and level, plus one. Positions therefore depend on the order in which callers feed
        /// items. For example, with two Sales columns at level 1 already present, the next one gets
        /// 3.
        /// </summary>
        private void AddSsasColumn(object column, List<ColumnSynchronizationObject> synchronizationColumns)
        {
            if (column is AttributeColumn)
            {
                // Attribute columns are built without the database name, unlike the DataTable,
                // DataColumn and CalculatedMeasure branches.
                var columnSynchronizationObject =
                    new ColumnSynchronizationForSsasMultidimensionalObject(
                        (AttributeColumn)column, GetFieldsIds(), GetFieldsColumnIndexesAndFieldTitles());

                if (!columnSynchronizationObject.Position.HasValue &&
                    !string.IsNullOrWhiteSpace(columnSynchronizationObject.TableName))
                {
                    columnSynchronizationObject.Position =
                        synchronizationColumns
                            .Where(c => c.TableName == columnSynchronizationObject.TableName && c.Level == columnSynchronizationObject.Level)
                            .Count() + 1;
                }

                synchronizationColumns.Add(columnSynchronizationObject);
            }
            else if (column is DataTable)
            {
                var columnSynchronizationObject =
                    new ColumnSynchronizationForSsasMultidimensionalObject(
                        SynchronizeParameters.DatabaseName, (DataTable)column, GetFieldsIds(), GetFieldsColumnIndexesAndFieldTitles());

                if (!columnSynchronizationObject.Position.HasValue &&
                    !string.IsNullOrWhiteSpace(columnSynchronizationObject.TableName))
                {
                    columnSynchronizationObject.Position =
                        synchronizationColumns
                            .Where(c => c.TableName == columnSynchronizationObject.TableName && c.Level == columnSynchronizationObject.Level)
                            .Count() + 1;
                }

                synchronizationColumns.Add(columnSynchronizationObject);
            }
            else if (column is DataColumn)
            {
                var columnSynchronizationObject =
                    new ColumnSynchronizationForSsasMultidimensionalObject(
                        SynchronizeParameters.DatabaseName, (DataColumn)column, GetFieldsIds(), GetFieldsColumnIndexesAndFieldTitles());

                if (!columnSynchronizationObject.Position.HasValue &&
                    !string.IsNullOrWhiteSpace(columnSynchronizationObject.TableName))
                {
                    columnSynchronizationObject.Position =
                        synchronizationColumns
                            .Where(c => c.TableName == columnSynchronizationObject.TableName && c.Level == columnSynchronizationObject.Level)
                            .Count() + 1;
                }

                synchronizationColumns.Add(columnSynchronizationObject);
            }
            else if (column is CalculatedMeasure)
            {
                var columnSynchronizationObject =
                    new ColumnSynchronizationForSsasMultidimensionalObject(
                        SynchronizeParameters.DatabaseName, (CalculatedMeasure)column, GetFieldsIds(), GetFieldsColumnIndexesAndFieldTitles());

                // A calculated measure whose Path equals the Name of a column already in the list
                // is set to level 2. The check only sees columns added before it, so the feed
                // order decides whether the level changes.
                if (synchronizationColumns.Any(sc => sc.Name == columnSynchronizationObject.Path))
                {
                    columnSynchronizationObject.Level = 2;
                }

                if (!columnSynchronizationObject.Position.HasValue &&
                    !string.IsNullOrWhiteSpace(columnSynchronizationObject.TableName))
                {
                    // Here the count also requires an equal Path, so numbering restarts per path.
                    // Two measures already under path X with the same table and level make the
                    // next one 3, while one under a different path still starts at 1.
                    columnSynchronizationObject.Position =
                        synchronizationColumns
                            .Where(c => c.TableName == columnSynchronizationObject.TableName && c.Path == columnSynchronizationObject.Path && c.Level == columnSynchronizationObject.Level)
                            .Count() + 1;
                }

                synchronizationColumns.Add(columnSynchronizationObject);
            }
            else
            {
                // Any other item is cast to NamedComponent, and this branch passes the
                // custom-fields data instead of the field ids the other branches use.
                var columnSynchronizationObject =
                    new ColumnSynchronizationForSsasMultidimensionalObject(
                        (NamedComponent)column, GetCustomFieldsData(), GetFieldsColumnIndexesAndFieldTitles());

                if (!columnSynchronizationObject.Position.HasValue &&
                    !string.IsNullOrWhiteSpace(columnSynchronizationObject.TableName))
                {
                    columnSynchronizationObject.Position =
                        synchronizationColumns
                            .Where(c => c.TableName == columnSynchronizationObject.TableName && c.Level == columnSynchronizationObject.Level)
                            .Count() + 1;
                }

                synchronizationColumns.Add(columnSynchronizationObject);
            }
        }

        /// <summary>
        /// Always false, so no object count is produced for this source.
        /// </summary>
        public override bool CountObjects(ImportQuery query) => false;

        /// <summary>
        /// A successful, empty result for any query; no dependencies are read from this source.
        /// </summary>
        public override DependenciesSynchronizationResult GetDependencies(string query) =>
            new DependenciesSynchronizationResult(true);

        /// <summary>
        /// Collects the cubes, dimensions and data source view tables that pass the import filter
        /// for the requested object type. They are returned as object synchronization entries,
        /// cubes and dimensions first, then tables. A missing database, or an object type the
        /// switch does not handle, yields success with an empty list. Any exception is reported and
        /// yields a failed result with no objects.
        /// </summary>
        public override ObjectsSynchronizationResult GetObjects
            (ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
        {
            var synchronizationTables = new List<ObjectSynchronizationObject>();
            try
            {
                List<ProcessableMajorObject> processableMajorObjects = new List<ProcessableMajorObject>();
                List<DataSourceView> dataSourceViews = new List<DataSourceView>();
                List<DataTable> dataSourceViewsTables = new List<DataTable>();

                // A null connection or a null Databases collection is folded into a null database
                // by the null-conditional chain.
                Database database =
                    CommandsWithTimeout.SSAS(SynchronizeParameters.Connection)?
                        .Databases
                        ?.FindByName(SynchronizeParameters.DatabaseName);
                
                if (database == null)
                {
                    return new ObjectsSynchronizationResult(true, synchronizationTables);
                }

                switch (query.ObjectType)
                {
                    // All gathers every kind and filters each name under the All filter type. The
                    // other cases filter under their own type, so a name can be kept in one mode
                    // and dropped in another.
                    case FilterObjectTypeEnum.FilterObjectType.All:
                        List<Cube> cubes = database
                                .Cubes
                                .OfType<Cube>()
                                .Where(c => !SynchronizeParameters.IsObjectFilteredOut(c.Name, FilterObjectTypeEnum.FilterObjectType.All))
                                .ToList();

                        processableMajorObjects.AddRange(cubes);

                        List<Dimension> dimensions = database.Dimensions
                                .OfType<Dimension>()
                                .Where(c => !SynchronizeParameters.IsObjectFilteredOut(c.Name, FilterObjectTypeEnum.FilterObjectType.All))
                                .ToList();

                        processableMajorObjects.AddRange(dimensions);

                        var dataSourceViewsQuery = database.DataSourceViews?.OfType<DataSourceView>().ToList();

                        dataSourceViews.AddRange(dataSourceViewsQuery);

                        foreach (var dataSourceView in dataSourceViews)
                        {
                            // Tables come from each view's schema DataSet. Every view is visited
                            // and only the table names are filtered; the views themselves are not.
                            List<DataTable> tables = dataSourceView?.Schema?.DefaultViewManager?.DataSet?.Tables?.OfType<DataTable>()
                                .Where(c => !SynchronizeParameters.IsObjectFilteredOut(c.TableName, FilterObjectTypeEnum.FilterObjectType.All))
                                .ToList();

                            dataSourceViewsTables.AddRange(tables);
                        }
                        break;
                    case FilterObjectTypeEnum.FilterObjectType.Dimension:
                        var dims = database.Dimensions
                                .OfType<Dimension>()
                                .Where(c => !SynchronizeParameters.IsObjectFilteredOut(c.Name, FilterObjectTypeEnum.FilterObjectType.Dimension))
                                .ToList();

                        processableMajorObjects.AddRange(dims);
                        break;
                    case FilterObjectTypeEnum.FilterObjectType.Cube:
                        var cube = database
                               .Cubes
                               .OfType<Cube>()
                               .Where(c => !SynchronizeParameters.IsObjectFilteredOut(c.Name, FilterObjectTypeEnum.FilterObjectType.Cube))
                               .ToList();

                        processableMajorObjects.AddRange(cube);
                        break;
                    case FilterObjectTypeEnum.FilterObjectType.DataSourceView:
                        var dataBaseDsv = database.DataSourceViews?.OfType<DataSourceView>().ToList();

                        dataSourceViews.AddRange(dataBaseDsv);
                        foreach (var dataSourceView in dataSourceViews)
                        {
                            List<DataTable> tables = dataSourceView?.Schema?.DefaultViewManager?.DataSet?.Tables?.OfType<DataTable>()
                                .Where(c => !SynchronizeParameters.IsObjectFilteredOut(c.TableName, FilterObjectTypeEnum.FilterObjectType.DataSourceView))
                                .ToList();

                            dataSourceViewsTables.AddRange(tables);
                        }
                        break;
                }

                // Cubes and dimensions go through one wrapper constructor via their common
                // ProcessableMajorObject base.
                foreach (var item in processableMajorObjects)
                {
                    var objectSynchronizeObject =
                       new ObjectSynchronizationForSsasMultidimensionalObject(
                           SynchronizeParameters.DatabaseName, item, GetCustomFieldsData());

                    synchronizationTables.Add(objectSynchronizeObject);
                }

                // Stored SSAS data tables are loaded only when this import targets a documentation
                // that already has an id. Otherwise the list stays empty and no external ids are
                // touched.
                var currentSourceTables = new List<TableObject>();
                if (SynchronizeParameters.ImportDatabaseRow.Id.HasValue)
                {
                    currentSourceTables = App.StaticData.UnitOfWork.Table.GetObjectsByDatabaseAndObjectType(
                    SynchronizeParameters.ImportDatabaseRow.IdValue, SharedObjectTypeEnum.ObjectType.SsasDataTable);
                }

                foreach (var table in dataSourceViewsTables)
                {
                    if (SynchronizeParameters.ImportDatabaseRow.Id.HasValue)
                    {
                        // A stored table named DataSetName.TableName with no external id is given
                        // that same string as its external id. For example, table dbo_Sales in
                        // data set Dsv gives Dsv.dbo_Sales. Once set, the null-ExternalId
                        // condition no longer matches that table.
                        TableObject potentialOldMatchingTable = CheckIfTheNamesNeedAnUpdate(table, currentSourceTables);
                        if (potentialOldMatchingTable != null)
                        {
                            potentialOldMatchingTable.ExternalId = table.DataSet?.DataSetName + "." + table.TableName;

                            // The external id is written through the unit of work during object
                            // discovery, separately from the returned result.
                            App.StaticData.UnitOfWork.Table.UpdateTableExternalId(potentialOldMatchingTable.Id, potentialOldMatchingTable.ExternalId, ExceptionHandler);
                        }
                    }

                    var tableSynchronizeObject =
                        new ObjectSynchronizationForSsasMultidimensionalObject(
                            SynchronizeParameters.DatabaseName, table, GetCustomFieldsData());

                    synchronizationTables.Add(tableSynchronizeObject);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one in the external-id updates above, discards all
                // objects gathered so far.
                ExceptionHandler?.Handle(ex, null, errorMessageCaption, ProgressManager);
                return new ObjectsSynchronizationResult(false);
            }

            return new ObjectsSynchronizationResult(true, synchronizationTables);
        }

        /// <summary>
        /// Returns the first stored table whose Name equals DataSetName.TableName and whose
        /// ExternalId is null, or null if none matches. Null parts concatenate as empty strings, so
        /// a null table searches for the name ".".
        /// </summary>
        private TableObject CheckIfTheNamesNeedAnUpdate(DataTable table, List<TableObject> currentSourceTables)
        {
            var oldTableName = table?.DataSet?.DataSetName + "." + table?.TableName;
            var sameNameTableWithNoExternalId = currentSourceTables
                .FirstOrDefault(t => t.Name == oldTableName && t.ExternalId == null);

            if (sameNameTableWithNoExternalId != null)
            {
                return sameNameTableWithNoExternalId;
            }
            return null;
        }

        /// <summary>
        /// Builds column entries for the objects named in objectsToSynchronize, in this order: cube
        /// columns, then data source view columns, then dimension columns, each passed through
        /// AddSsasColumn. The order matters because AddSsasColumn numbers positions and sets
        /// calculated-measure levels from what is already in the list. An empty selection returns
        /// success with no columns; an exception returns a failed result.
        /// </summary>
        public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            var synchronizationColumns = new List<ColumnSynchronizationObject>();
            try
            {
                // A deferred query over the rows; Contains below re-enumerates it for every cube
                // and dimension tested.
                var tablesToSynchronize = objectsToSynchronize.Select(t => t.Name);
                if (tablesToSynchronize?.Any() == true)
                {
                    Database database =
                        CommandsWithTimeout.SSAS(SynchronizeParameters.Connection)?
                            .Databases
                            ?.FindByName(SynchronizeParameters.DatabaseName);
                    IEnumerable<Cube> cubes = database?.Cubes?.OfType<Cube>().Where(x => tablesToSynchronize.Contains(x.Name));
                    IEnumerable<Dimension> dimensions = database?.Dimensions?.OfType<Dimension>()
                        .Where(x => (x != null) && tablesToSynchronize.Contains(x.Name));
                    // Data source views are not narrowed by the selected names; all of them feed
                    // the view processors.
                    List<DataSourceView> dataSourceViews = database.DataSourceViews?.OfType<DataSourceView>().ToList();

                    CubesColumnsProcessor.GetCubesColumns(cubes)?.ForEach(cube => AddSsasColumn(cube, synchronizationColumns));

                    // With no dimensions or no data source views, only the cube columns gathered
                    // above are returned, still as a success.
                    if (dimensions == null || dataSourceViews == null)
                    {
                        return new ColumnsSynchronizationResult(true, synchronizationColumns);
                    }

                    DataSourceViewsColumnsProcessor.GetDataSourceViewsColumns(dataSourceViews)?.ForEach(column => AddSsasColumn(column, synchronizationColumns));

                    // The dictionary built from all views is an input to the dimension processor,
                    // which runs after the view columns are already in the list.
                    var dataSourceViewsDictionary = DataSourceViewsColumnsProcessor.GetDataSourceViewsDictionary(dataSourceViews);

                    DimensionsColumnsProcessor.GetDimensionsColumns(dimensions, dataSourceViewsDictionary)?.ForEach(
                        column => AddSsasColumn(column, synchronizationColumns));
                }
            }
            catch (Exception e)
            {
                ExceptionHandler?.Handle(e, null, errorMessageCaption, ProgressManager);
                return new ColumnsSynchronizationResult(false);
            }
            return new ColumnsSynchronizationResult(true, synchronizationColumns);
        }

        /// <summary>
        /// Emits one relation for each cube dimension that refers to a database dimension, for
        /// every cube named in objectsToSynchronize. The first four arguments are the cube side:
        /// its database, cube name, an empty string and the cube dimension name. The last four are
        /// the dimension side: its database, dimension name, an empty string and the key attribute.
        /// No selection or no cubes yields success with no relations.
        /// </summary>
        public override RelationsSynchronizationResult GetRelations(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            var synchronizationRelations = new List<RelationSynchronizationObject>();
            try
            {
                var tablesToSynchronize = objectsToSynchronize.Select(t => t.Name);
                if (tablesToSynchronize?.Any() != true)
                {
                    return new RelationsSynchronizationResult(true);
                }

                // Cubes are matched by exact name against the selected rows; dimensions are
                // reached only through each cube's Dimensions collection.
                var cubes = CommandsWithTimeout.SSAS(SynchronizeParameters.Connection)?
                    .Databases.FindByName(SynchronizeParameters.DatabaseName)?
                    .Cubes?.OfType<Cube>()
                    .Where(x => tablesToSynchronize.Contains(x.Name));

                if (cubes == null)
                {
                    return new RelationsSynchronizationResult(true);
                }

                foreach (var cube in cubes)
                {
                    foreach (CubeDimension dimension in cube.Dimensions)
                    {
                        if (dimension.Dimension != null)
                        {
                            // Several cube dimensions built on one database dimension give several
                            // relations, each under its own cube dimension name.
                            var relationObjectForSSAS = new RelationSynchronizationObjectForSSAS(new SsasRelation(
                                dimension.ParentDatabase?.Name,
                                dimension.Parent?.Name,
                                string.Empty,
                                dimension.Name,
                                dimension.Dimension.Parent?.Name,
                                dimension.Dimension?.Name,
                                string.Empty,
                                dimension.Dimension?.KeyAttribute?.Name),
                                GetCustomFieldsData());

                            synchronizationRelations.Add(relationObjectForSSAS);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionHandler?.Handle(e, e.Message, errorMessageCaption, ProgressManager);
                return new RelationsSynchronizationResult(false);
            }
            return new RelationsSynchronizationResult(true, synchronizationRelations);
        }

        /// <summary>
        /// Turns each AMO data source that has a connection string into a linked source row for
        /// this documentation. The connection details parsed from the string are matched against
        /// all stored databases. On a match, the first documentation id and its SQL dialect are
        /// attached. Otherwise the row carries only the name, the details and the data source ID as
        /// external id. Every row passes through RemoveSensitiveData before it is added.
        /// </summary>
        public override List<LinkedSourceRow> GetLinkedSources()
        {
            // Loaded outside the try block, so a failure while reading stored databases propagates
            // to the caller instead of going to ExceptionHandler.
            var context = new DataLineageContext()
            {
                DatabasesList = App.StaticData.UnitOfWork.Database.GetData().ToList()
            };
            List<LinkedSourceRow> result = new List<LinkedSourceRow>();
            try
            {
                // Uses the import row's connection, not SynchronizeParameters.Connection as
                // GetObjects and GetColumns do.
                Database database =
                    CommandsWithTimeout.SSAS(SynchronizeParameters.ImportDatabaseRow.Connection)?
                        .Databases
                        ?.FindByName(SynchronizeParameters.DatabaseName);

                if (database?.DataSources == null)
                {
                    return result;
                }
                foreach (var dbItem in database.DataSources)
                {
                    // Items that are not DataSource instances, and data sources with an empty
                    // connection string, produce no row.
                    if (dbItem is DataSource dataSource)
                    {
                        if (string.IsNullOrEmpty(dataSource.ConnectionString))
                        {
                            continue;
                        }

                        var connectionDetails = LinkedSourcesHelper.GetConnectionDetailsFromConnectionString(dataSource.ConnectionString);
                        var databases = LinkedSourcesHelper.GetDocumentationsIds(context.DatabasesList, connectionDetails);
                        if (databases.Any())
                        {
                            // When several stored documentations match, only the first is linked.
                            var existingDocumentationId = databases.FirstOrDefault();
                            var sqlDialect = SqlDialectHelper.GetSqlDialectByDatabaseId(existingDocumentationId);
                            var linkedSource = new LinkedSourceRow(
                                dataSource.Name,
                                SynchronizeParameters.ImportDatabaseRow.IdValue,
                                UserTypeEnum.UserType.Ssas,
                                sqlDialect,
                                LinkedSourcesHelper.GetPropertiesOfDataSource(dataSource.ConnectionString),
                                dataSource.ID,
                                existingDocumentationId
                                );
                            result.Add(LinkedSourcesHelper.RemoveSensitiveData(linkedSource));
                        }
                        else
                        {
                            var linkedSource = new LinkedSourceRow(
                                dataSource.Name,
                                SynchronizeParameters.ImportDatabaseRow.IdValue,
                                UserTypeEnum.UserType.Ssas,
                                connectionDetails: LinkedSourcesHelper.GetPropertiesOfDataSource(dataSource.ConnectionString),
                                externalId: dataSource.ID
                                );
                            result.Add(LinkedSourcesHelper.RemoveSensitiveData(linkedSource));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionHandler?.Handle(e, null, errorMessageCaption, ProgressManager);
                // On error, the rows built before the failure are still returned.
                return result;
            }
            return result;
        }

        /// <summary>
        /// Builds lineage rows for the tables marked ToSynchronize in three passes, appended in
        /// order: data sources, then dimensions, then cubes. Cancellation is checked only before
        /// the work starts. A pass that returns null adds nothing. After an exception, the rows
        /// from passes already finished are returned.
        /// </summary>
        public override List<DataProcessRow> GetDataLineage(DataLineageCache dataLineageCache,
            System.Threading.CancellationToken cancellationToken)
        {
            List<DataProcessRow> result = new List<DataProcessRow>();

            if (cancellationToken.IsCancellationRequested)
            {
                return result;
            }
            try
            {
                Database database =
                    CommandsWithTimeout.SSAS(SynchronizeParameters.ImportDatabaseRow.Connection)?
                        .Databases
                        ?.FindByName(SynchronizeParameters.DatabaseName);

                // The ToSynchronize flag on the import rows decides which dimensions, data sources
                // and cubes the lineage helper selects.
                var importTables = SynchronizeParameters.ImportDatabaseRow.TableRows.Where(t => t.ToSynchronize)
                    .ToList();

                var dimensionsToProcess = SsasMultidimensionalLineageHelper.GetDimensionsForLineage(database, importTables);
                var datasourcesToProcess = SsasMultidimensionalLineageHelper.GetDatasourcesForLineage(database, importTables);
                var cubesToProcess = SsasMultidimensionalLineageHelper.GetCubesForLineage(database, importTables);
                if (database == null)
                {
                    return result;
                }

                // All stored databases serve as targets for the data source pass. This
                // documentation's own columns and tables are read by Id.Value, which throws into
                // the catch block when the id is unset.
                var targetTables = App.StaticData.UnitOfWork.Database.GetData();

                var sourceCurrentColumns = App.StaticData.UnitOfWork.Column.GetColumnsForLineageByDatabaseId(SynchronizeParameters.ImportDatabaseRow.Id.Value);
                var sourceCurrentTables = App.StaticData.UnitOfWork.Table.GetTablesAndViewsWithSchemaByDatabase(
                    SynchronizeParameters.ImportDatabaseRow.Id.Value);
                // Only stored objects whose ObjectType is the literal SOURCE are given to the
                // dimension and cube passes.
                var currentSourceTablesObjects = sourceCurrentTables.Where(t => t.ObjectType.Equals("SOURCE")).ToList();

                if (sourceCurrentTables == null || sourceCurrentColumns == null || targetTables == null)
                {
                    return result;
                }

                var datasourcesLineageProcessor = new DatasourcesLineageProcessor();
                var datasouceLineage = datasourcesLineageProcessor.GetDataSourceLineage(datasourcesToProcess, targetTables, sourceCurrentColumns, ProgressManager);
                if (datasouceLineage != null)
                {
                    result.AddRange(datasouceLineage);
                }

                var dimensionsLineageProcessor = new DimensionsLineageProcessor(SynchronizeParameters);
                var dimensionLineage = dimensionsLineageProcessor.GetDimensionLineage(dimensionsToProcess, currentSourceTablesObjects, ProgressManager);
                if (dimensionLineage != null)
                {
                    result.AddRange(dimensionLineage);
                }
                var cubeLineageProcessor = new CubesLineageProcessor(SynchronizeParameters);
                var cubeLineage = cubeLineageProcessor.GetCubesLineage(cubesToProcess, currentSourceTablesObjects);
                if (cubeLineage != null)
                {
                    result.AddRange(cubeLineage);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler?.Handle(ex, null, errorMessageCaption, ProgressManager);
                return result;
            }

            return result;
        }

        /// <summary>
        /// Sets LinkedSourceId on each selected table whose lineage data sources resolve to a known
        /// linked source. Only the first entry with a non-null DataSource is resolved, by its
        /// DataSourceID. If that lookup returns null, later entries are not tried and the table
        /// keeps its current value. There is no exception handling here, so connection or lookup
        /// failures reach the caller.
        /// </summary>
        public override void GetLinkedSourcesForObjects(IEnumerable<ObjectRow> objects, LinkedSourceIdResolver linkedSourceIdResolver)
        {
            Database database =
                CommandsWithTimeout.SSAS(SynchronizeParameters.ImportDatabaseRow.Connection)?
                    .Databases
                    ?.FindByName(SynchronizeParameters.DatabaseName);

            var importTables = SynchronizeParameters.ImportDatabaseRow.TableRows.Where(t => t.ToSynchronize)
                .ToList();

            var datasourcesToProcess = SsasMultidimensionalLineageHelper.GetDatasourcesForLineage(database, importTables);
            foreach (var objectData in datasourcesToProcess)
            {
                var table = objectData.Key;
                var datasource = objectData.Value;
                var linkedSourceId = datasource
                    .Where(table => table.Key?.DataSource != null)
                    .Select(table => linkedSourceIdResolver.FindIdByExternalId(table.Key.DataSourceID))
                    .FirstOrDefault();
                if (linkedSourceId != null)
                {
                    table.LinkedSourceId = linkedSourceId;
                }
            }
        }

        /// <summary>
        /// Always a successful result with no triggers, whatever the selection.
        /// </summary>
        public override TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new TriggersSynchronizationResult(true);
        }

        /// <summary>
        /// Produces one unique constraint for each selected dimension that has a key attribute. The
        /// key attribute name serves as both the constraint name and the column, with an empty
        /// string as the third argument and the type code "P". Dimensions without a key attribute
        /// are skipped. No selection or no database returns success with no constraints.
        /// </summary>
        public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query,
            in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            var synchronizationConstraints = new List<UniqueConstraintSynchronizationObject>();
            try
            {
                var tablesToSynchronize = objectsToSynchronize.Select(t => t.Name);
                if (tablesToSynchronize?.Any() != true)
                {
                    return new UniqueConstraintsSynchronizationResult(true);
                }

                var dimensions = CommandsWithTimeout.SSAS(SynchronizeParameters.Connection)?
                    .Databases
                    ?.FindByName(SynchronizeParameters.DatabaseName)?
                    .Dimensions
                    ?.OfType<Dimension>()
                    .Where(x => tablesToSynchronize.Contains(x.Name));

                if (dimensions == null)
                {
                    return new UniqueConstraintsSynchronizationResult(true);
                }

                foreach (var dimension in dimensions)
                {
                    if (dimension.KeyAttribute != null)
                    {
                        UniqueConstraintSynchronizationObjectForSSAS constraintObjectForSSAS = new UniqueConstraintSynchronizationObjectForSSAS(
                            new SsasConstraint(
                            dimension.KeyAttribute.Name,
                            dimension.Name,
                            string.Empty,
                            SynchronizeParameters.DatabaseName,
                            dimension.KeyAttribute.Name,
                            "P"),
                            GetCustomFieldsData());

                        synchronizationConstraints.Add(constraintObjectForSSAS);
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionHandler?.Handle(e, e.Message, errorMessageCaption, ProgressManager);
                return new UniqueConstraintsSynchronizationResult(false);
            }
            return new UniqueConstraintsSynchronizationResult(true, synchronizationConstraints);
        }

        /// <summary>
        /// No parameters are read from this source; canReadParameters is ignored and a successful
        /// empty result is returned.
        /// </summary>
        public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize, bool canReadParameters = true) =>
            new ParametersSynchronizationResult(true);

    }
}
