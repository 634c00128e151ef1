/*
 * Converts the Tableau objects already loaded into Tables into synchronization objects: database
 * tables and virtual connection tables become dataset objects, and field or column lists become
 * column objects with sequential positions. Tables are de-duplicated by Id, and any group that
 * shares a container name and table name has every member renamed through ProcessedName. During a
 * connector migration, existing repository tables and columns receive Tableau ids, and lineage and
 * glossary references switch from Table to TableauDatabaseTable. Both table builders and the
 * datasource-field builder report exceptions through ExceptionHandler and return a failed result
 * instead of a partial list.
 */
using System.Collections.Generic;
using System.Linq;
using static Brivitro.App.StaticData;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Shared.Enums;
using Brivitro.TableauConnector;
using Brivitro.TableauConnector.Models;

namespace Brivitro.App.Data.TableauReporting
{
    internal partial class SynchronizeTableauReporting : SynchronizeDatabaseQuery, ISynchronizeDatabase
    {
        /// <summary>
        /// Builds dataset objects for DatabaseTable entries that pass the filter; a missing Tables
        /// list, a cancellation or any exception yields a failed result with no objects.
        /// </summary>
        private ObjectsSynchronizationResult AddDatabaseTablesAsDatasets()
        {
            var objectsSynchronizationObjects = new List<ObjectSynchronizationObject>();

            try
            {
                // A null Tables list counts as failure, not as an empty successful import.
                if (Tables == null)
                    return new ObjectsSynchronizationResult(false);

                // Creates nothing; if cancellation is already requested and at least one table
                // passes the filter, it returns failure before any dataset is built.
                foreach (var databaseTable in Tables.OfType<DatabaseTable>().Where(x => !SynchronizeParameters.IsObjectFilteredOut("Tableau Data Model",
                                                  x.Name, FilterObjectTypeEnum.FilterObjectType.Table)))
                {
                    if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                        return new ObjectsSynchronizationResult(false);
                }

                // Besides the user filter, tables whose database connection type is the system
                // type are dropped, as are database-less tables whose schema and name both match
                // the system value; GroupBy Id then keeps only the first table seen for each Id.
                var databaseTables = Tables.OfType<DatabaseTable>()
                    .Where(x => !SynchronizeParameters.IsObjectFilteredOut("Tableau Data Model",x.Name, FilterObjectTypeEnum.FilterObjectType.Table) //filter tables
                                && !string.Equals(x.Database?.ConnectionType, SYSTEM_TABLE_CONNECTION_TYPE, System.StringComparison.OrdinalIgnoreCase)
                                && !(x.Database == null && string.Equals(x.Schema, SYSTEM_TABLE_SCHEMA_AND_NAME, System.StringComparison.OrdinalIgnoreCase) && string.Equals(x.Name, SYSTEM_TABLE_SCHEMA_AND_NAME, System.StringComparison.OrdinalIgnoreCase))) // schema("extract") / name("extract")
                    .GroupBy(x => new { x.Id })
                    .Select(x => x.FirstOrDefault())
                    .ToList();

                //get duplicated tables based on database and table schema name
                var duplicatedTables = databaseTables
                    .GroupBy(x => new { x.Database?.Name, SchemaAndTableName = x.NameWithSchema })
                    .Where(x => x.Count() > 1)
                    .SelectMany(x => x)
                    .ToList();

                // tables
                var tables = databaseTables.Where(x => !duplicatedTables.Any(y => y.Id.Equals(x.Id)));

                // Every member of a duplicate group is handled here, including the first. For
                // example, two tables with different Ids, no database and the same NameWithSchema
                // both land here and neither appears in tables.
                foreach (var databaseTable in duplicatedTables)
                {
                    if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                        return new ObjectsSynchronizationResult(false);

                    // ProcessedName is set from the table's Id and Name only for duplicate-group
                    // members; tables in the unique loop keep their ProcessedName untouched.
                    databaseTable.ProcessedName = RequestHelper.GetNameWithHash(databaseTable.Id, databaseTable.Name);

                    // In a connector migration, the existing repository row is retagged with the
                    // Tableau Id and type before its dataset object is created.
                    if (SynchronizeParameters.ImportDatabaseRow.IsConnectorMigration)
                    {
                        UpdateTableExternalIdInTableauDataModel(databaseTable);
                    }

                    //create dataset
                    var table = new ObjectSynchronizationForTableauReportingObject(
                        databaseTable,
                        GetCustomFieldsData(),
                        HasImportUsingCustomFields ? SynchronizeParameters.ObjectsCustomFields.TableObjectsCustomFields.ToDictionary(x => x.FieldName, x => x.ExtendedPropertyForQueries) : new Dictionary<string, string>(),
                        SynchronizeParameters.DatabaseName);
                    objectsSynchronizationObjects.Add(table);
                }

                // The custom-field map is rebuilt for every table; ToDictionary throws if two
                // custom fields share a FieldName, and the general catch turns that into a failed
                // result.
                foreach (var databaseTable in tables)
                {
                    if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                        return new ObjectsSynchronizationResult(false);

                    if (SynchronizeParameters.ImportDatabaseRow.IsConnectorMigration)
                    {
                        UpdateTableExternalIdInTableauDataModel(databaseTable);
                    }

                    //create dataset
                    var table = new ObjectSynchronizationForTableauReportingObject(
                        databaseTable,
                        GetCustomFieldsData(),
                        HasImportUsingCustomFields ? SynchronizeParameters.ObjectsCustomFields.TableObjectsCustomFields.ToDictionary(x => x.FieldName, x => x.ExtendedPropertyForQueries) : new Dictionary<string, string>(),
                        SynchronizeParameters.DatabaseName);
                    objectsSynchronizationObjects.Add(table);
                }
            }
            catch (TableauException ex)
            {
                // Tableau errors are shown in a message box along with the query carried by the
                // exception; if ExceptionHandler is null, the method fails silently.
                ExceptionHandler?.ShowMessageBox(ProgressManager, ex.Message, "Error", Shared.Enums.DailogEnums.MessageBoxButtonsEnum.MessageBoxButtons.Ok, Shared.Enums.DailogEnums.MessageBoxIconEnum.MessageBoxIcon.Stop, ex.Query);
                return new ObjectsSynchronizationResult(false);
            }
            catch (System.Exception ex)
            {
                // Any other exception goes to the shared handler with the class's error caption.
                ExceptionHandler?.Handle(ex, prefixMessage: null, errorMessageCaption, ProgressManager);
                return new ObjectsSynchronizationResult(false);
            }
            // Success is reached only after both loops finish, so callers never receive a partial
            // list.
            return new ObjectsSynchronizationResult(true, objectsSynchronizationObjects);
        }

        /// <summary>
        /// Passes the import's database id, the table's database name and NameWithSchema as
        /// identifying values, along with the Tableau Id and the TableauDatabaseTable type and
        /// subtype strings to store.
        /// </summary>
        private void UpdateTableExternalIdInTableauDataModel(DatabaseTable databaseTable)
        {
            UnitOfWork.Table.UpdateTableExternalIdAndType(
                SynchronizeParameters.ImportDatabaseRow.IdValue,
                databaseTable.Database?.Name,
                databaseTable.NameWithSchema,
                databaseTable.Id,
                SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.TableauDatabaseTable),
                SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.TableauDatabaseTable,
                    SharedObjectSubtypeEnum.ObjectSubtype.TableauDatabaseTable)
            );
        }

        /// <summary>
        /// Works like the database-table builder, with three differences: there is no system-table
        /// exclusion, duplicates are keyed by virtual connection name and plain Name instead of
        /// schema-qualified name, and no migration retagging takes place.
        /// </summary>
        private ObjectsSynchronizationResult AddVirtualConnectionTablesAsDatasets()
        {
            //list of objects to import
            var objectsSynchronizationObjects = new List<ObjectSynchronizationObject>();

            try
            {
                //no data retrived
                if (Tables == null)
                    return new ObjectsSynchronizationResult(false);

                // Only the user filter applies; GroupBy Id keeps the first table for each Id.
                var virtualConnectionTables = Tables.OfType<VirtualConnectionTable>()
                    .Where(x => !SynchronizeParameters.IsObjectFilteredOut("Tableau Data Model", x.Name, FilterObjectTypeEnum.FilterObjectType.Table))
                    .GroupBy(x => new { x.Id })
                    .Select(x => x.FirstOrDefault())
                    .ToList();

                //get duplicated tables based on virtual connection and table name
                var duplicatedTables = virtualConnectionTables
                    .GroupBy(x => new { DatabaseName = x.VirtualConnection?.Name, x.Name })
                    .Where(x => x.Count() > 1)
                    .SelectMany(x => x)
                    .ToList();

                // tables
                var tables = virtualConnectionTables.Where(x => !duplicatedTables.Any(y => y.Id.Equals(x.Id)));

                // Tables sharing a virtual connection name and table name are all renamed. A null
                // VirtualConnection groups with the other null-connection tables of the same name.
                foreach (var virtualConnectionTable in duplicatedTables)
                {
                    if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                        return new ObjectsSynchronizationResult(false);

                    // Only duplicate-group members get this Id-and-Name-based ProcessedName.
                    virtualConnectionTable.ProcessedName = RequestHelper.GetNameWithHash(virtualConnectionTable.Id, virtualConnectionTable.Name);

                    //create dataset
                    var table = new ObjectSynchronizationForTableauReportingObject(
                        virtualConnectionTable,
                        GetCustomFieldsData(),
                        HasImportUsingCustomFields ? SynchronizeParameters.ObjectsCustomFields.TableObjectsCustomFields.ToDictionary(x => x.FieldName, x => x.ExtendedPropertyForQueries) : new Dictionary<string, string>(),
                        SynchronizeParameters.DatabaseName);
                    objectsSynchronizationObjects.Add(table);
                }

                // Tables with a unique virtual connection name and table name pass through with
                // their ProcessedName unchanged.
                foreach (var virtualConnectionTable in tables)
                {
                    if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                        return new ObjectsSynchronizationResult(false);

                    //create virtual connection table
                    var table = new ObjectSynchronizationForTableauReportingObject(
                        virtualConnectionTable,
                        GetCustomFieldsData(),
                        HasImportUsingCustomFields ? SynchronizeParameters.ObjectsCustomFields.TableObjectsCustomFields.ToDictionary(x => x.FieldName, x => x.ExtendedPropertyForQueries) : new Dictionary<string, string>(),
                        SynchronizeParameters.DatabaseName);
                    objectsSynchronizationObjects.Add(table);
                }
            }
            catch (TableauException ex)
            {
                ExceptionHandler?.ShowMessageBox(ProgressManager, ex.Message, "Error", Shared.Enums.DailogEnums.MessageBoxButtonsEnum.MessageBoxButtons.Ok, Shared.Enums.DailogEnums.MessageBoxIconEnum.MessageBoxIcon.Stop, ex.Query);
                return new ObjectsSynchronizationResult(false);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler?.Handle(ex, prefixMessage: null, errorMessageCaption, ProgressManager);
                return new ObjectsSynchronizationResult(false);
            }
            return new ObjectsSynchronizationResult(true, objectsSynchronizationObjects);
        }

        /// <summary>
        /// Modifies the given Field objects in place, setting TableId, Path and Position, and wraps
        /// each one as a column object for the datasource.
        /// </summary>
        private ColumnsSynchronizationResult AddDatasourceFieldsToDatasetColumns(string datasourceId, List<Field> fields)
        {
            try
            {
                var objectsSynchronizationObjects = new List<ColumnSynchronizationObject>();

                int position = 1;
                // Null fields and blank names are skipped without consuming a position, so the
                // list [A, null, "  ", B] yields A=1 and B=2. A null fields list makes Where
                // throw, and the general catch returns failure.
                foreach (var column in fields.Where(x => !string.IsNullOrWhiteSpace(x?.Name)))
                {
                    column.TableId = datasourceId;
                    // The existing comment explains the empty Path; any Path the field carried is
                    // lost.
                    column.Path = string.Empty; // clear to eliminate nested columns in some cases
                    column.Position = position++;

                    // The index-limit flag is passed through for the column object's own use.
                    var columnSynchronizationObject = new ColumnSynchronizationForTableauReportingObject(column,
                        GetCustomFieldsData(), App.StaticData.IsDbVersionWith900BytesNonClusteredIndexLimit);
                    objectsSynchronizationObjects.Add(columnSynchronizationObject);
                }

                return new ColumnsSynchronizationResult(true, objectsSynchronizationObjects);
            }
            catch (TableauException ex)
            {
                ExceptionHandler?.ShowMessageBox(ProgressManager, ex.Message, "Error", Shared.Enums.DailogEnums.MessageBoxButtonsEnum.MessageBoxButtons.Ok, Shared.Enums.DailogEnums.MessageBoxIconEnum.MessageBoxIcon.Stop, ex.Query);
                return new ColumnsSynchronizationResult(false);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler?.Handle(ex, prefixMessage: null, errorMessageCaption, ProgressManager);
                return new ColumnsSynchronizationResult(false);
            }
        }

        /// <summary>
        /// Unlike the datasource version, this method filters nothing and has no try/catch, so a
        /// null entry or an exception from the constructor propagates to the caller. It always
        /// returns success otherwise.
        /// </summary>
        private ColumnsSynchronizationResult AddTablesAndViewsColumns(string tableId, List<Column> columns)
        {
            //list of objects to import
            var objectsSynchronizationObjects = new List<ColumnSynchronizationObject>();

            //process all columns
            int position = 1;
            foreach (var column in columns)
            {
                // Positions count every column from 1, so three columns get 1, 2 and 3.
                column.Position = position;
                column.TableId = tableId;

                var columnSynchronizationObject = new ColumnSynchronizationForTableauReportingObject(column,
                    GetCustomFieldsData(), App.StaticData.IsDbVersionWith900BytesNonClusteredIndexLimit);
                objectsSynchronizationObjects.Add(columnSynchronizationObject);
                // The increment comes after Add, so each column keeps the value assigned before
                // it.
                position++;
            }

            return new ColumnsSynchronizationResult(true, objectsSynchronizationObjects);
        }

        /// <summary>
        /// Runs only during a connector migration; it copies Tableau column ids onto the repository
        /// columns of tables already retagged as TableauDatabaseTable.
        /// </summary>
        private void UpdateColumnsExternalIdInTableauDataModel()
        {
            if (Tables != null && SynchronizeParameters.ImportDatabaseRow.IsConnectorMigration)
            {
                // Loaded once, then searched for each Tableau table, which makes the cost
                // proportional to Tableau tables times stored tables.
                var existsTables = UnitOfWork.Table.GetTablesByDatabase(SynchronizeParameters.ImportDatabaseRow.IdValue,
                    SharedObjectTypeEnum.ObjectType.TableauDatabaseTable);
                foreach (DatabaseTable table in Tables.OfType<DatabaseTable>())
                {
                    // Matching relies on ExternalId holding the Tableau table Id, the value
                    // UpdateTableExternalIdInTableauDataModel passes during migration; a table
                    // with no match is skipped.
                    var existsTable = existsTables
                        .Where(x => x.ExternalId == table.Id)
                        .FirstOrDefault();
                    if (existsTable != null)
                    {
                        // Tables without a loaded column connection get no column updates.
                        if (table.ColumnsConnection?.Nodes != null)
                        {
                            foreach (Column element in table.ColumnsConnection.Nodes)
                            {
                                // Each column is identified by the repository table id and the
                                // column name, and receives the Tableau column Id as its external
                                // id.
                                UnitOfWork.Column.UpdateColumnExternalId(null, existsTable.Id, element.Name, element.Id);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// During migration, switches every reference to a matched table from the generic Table
        /// type to TableauDatabaseTable in data processes, data flows and glossary mappings.
        /// </summary>
        private void ChangeObjectTypesInDataLineageAndLinkedTerms()
        {
            if (Tables != null && SynchronizeParameters.ImportDatabaseRow.IsConnectorMigration)
            {
                var existsTables = UnitOfWork.Table.GetTablesByDatabase(SynchronizeParameters.ImportDatabaseRow.IdValue,
                    SharedObjectTypeEnum.ObjectType.TableauDatabaseTable);
                foreach (DatabaseTable table in Tables.OfType<DatabaseTable>())
                {
                    // Uses the same ExternalId match as the column update, so it depends on the
                    // tables having been retagged first.
                    var existsTable = existsTables
                        .Where(x => x.ExternalId == table.Id)
                        .FirstOrDefault();
                    if (existsTable != null)
                    {
                        // The three updates run in sequence without a shared transaction in this
                        // code, so an exception partway through leaves the earlier ones applied.
                        UnitOfWork.DataProcess.UpdateProcessorType(existsTable.Id, SharedObjectTypeEnum.ObjectType.Table,
                            SharedObjectTypeEnum.ObjectType.TableauDatabaseTable);
                        UnitOfWork.DataFlowsDB.UpdateObjectTypeInDataFlow(existsTable.Id, SharedObjectTypeEnum.ObjectType.Table,
                            SharedObjectTypeEnum.ObjectType.TableauDatabaseTable);
                        // A new mapping service is created for every matched table, using the same
                        // UnitOfWork.
                        new Glossaries.GlossaryMappingService(UnitOfWork)
                            .UpdateGlossaryMappingObjectType(existsTable.Id, SharedObjectTypeEnum.ObjectType.Table,
                                SharedObjectTypeEnum.ObjectType.TableauDatabaseTable);
                    }
                }
            }
        }
    }
}
