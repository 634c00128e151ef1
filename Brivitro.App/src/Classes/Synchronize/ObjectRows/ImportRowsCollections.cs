using Brivitro.App.Data.MetadataServer.Model;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Import.Models;
using Brivitro.Import.Tools;
using Brivitro.Model.Data.Object;
using System.Collections.ObjectModel;
using System.Linq;
using DatabaseTypeEnum = Brivitro.Shared.Enums.SharedDatabaseTypeEnum.DatabaseType;

namespace Brivitro.App.Classes.Synchronize.ObjectRows
{
    /// <summary>
    /// Collects the rows produced during one metadata import, with database context shared by every
    /// row built here.
    /// </summary>
    public class ImportRowsCollections
    {
        public int? DatabaseId { get; set; }
        public bool? HasMultipleSchemas { get; set; }
        public bool WithCustomFields { get; set; }
        public BaseCustomFieldsSupport CustomFieldsSupport { get; set; }
        /// <summary>
        /// Not set by the constructor, so object rows get a null database type until a caller
        /// assigns it.
        /// </summary>
        public DatabaseTypeEnum? DatabaseType { get; set; }
        public ObservableCollection<RelationRow> RelationRows { get; set; }
        public ObservableCollection<DependencyRow> DependenciesRows { get; set; }
        public ObservableCollection<ColumnRow> ColumnRows { get; set; }
        public ObservableCollection<TriggerRow> TriggerRows { get; set; }
        public ObservableCollection<UniqueConstraintRow> UniqueConstraintRows { get; set; }
        public ObservableCollection<ParameterRow> ParameterRows { get; set; }

        public ImportRowsCollections(int? databaseId, bool? hasMultipleSchemas, bool withCustomFields, BaseCustomFieldsSupport customFieldsSupport)
        {
            DatabaseId = databaseId;
            HasMultipleSchemas = hasMultipleSchemas;
            WithCustomFields = withCustomFields;
            CustomFieldsSupport = customFieldsSupport;

            RelationRows = new ObservableCollection<RelationRow>();
            DependenciesRows = new ObservableCollection<DependencyRow>();
            ColumnRows = new ObservableCollection<ColumnRow>();
            TriggerRows = new ObservableCollection<TriggerRow>();
            UniqueConstraintRows = new ObservableCollection<UniqueConstraintRow>();
            ParameterRows = new ObservableCollection<ParameterRow>();
        }

        /// <summary>
        /// The caller supplies the target collection, because object rows are not kept in this
        /// class.
        /// </summary>
        public void AddDBObjectFromSynchronizationObject(ObjectSynchronizationObject synchronizationObject, ObservableCollection<ObjectRow> rows, bool withCustomFields)
        {
            // Custom fields support is passed only when requested; otherwise the row is built with
            // null support.
            ObjectRow row = ObjectRowFactory.CreateObjectRow(synchronizationObject, DatabaseId, HasMultipleSchemas, DatabaseType, withCustomFields ? CustomFieldsSupport : null);

            rows.Add(row);
        }

        /// <summary>
        /// One relation arrives per column pair, so rows with the same name and the same FK and PK
        /// table are merged into one relation with several columns.
        /// </summary>
        public void AddRelationFromSynchronizationObject(Model.Data.Tables.Relations.RelationSynchronizationObject synchronizationObject, bool withCustomFields)
        {
            RelationRow relationRow = new RelationRow(synchronizationObject, withCustomFields ? CustomFieldsSupport : null);
            RelationColumnRow relationColumnRow = new RelationColumnRow(synchronizationObject);
            // String Equals is called on the stored row's values, so a null name, schema or table
            // name in an existing row throws here.
            var existingRelationRow = RelationRows
                .Where(x => x.Name.Equals(relationRow.Name)
                            && x.FKTableSchema.Equals(relationRow.FKTableSchema)
                            && x.FKTableName.Equals(relationRow.FKTableName)
                            && x.PKTableSchema.Equals(relationRow.PKTableSchema)
                            && x.PKTableName.Equals(relationRow.PKTableName))
                .FirstOrDefault();
            // The first occurrence becomes the relation row; later duplicates add only their
            // column, and their own custom fields are dropped.
            if (existingRelationRow == null)
            {
                RelationRows.Add(relationRow);
                existingRelationRow = relationRow;
            }
            // Column order within a relation follows the order in which synchronization objects
            // are added.
            existingRelationRow.Columns.Add(relationColumnRow);
        }

        /// <summary>
        /// Custom fields are off by default, unlike the other add methods, where the flag is
        /// required.
        /// </summary>
        public void AddColumnFromSynchronizationObject(Model.Data.Tables.Columns.ColumnSynchronizationObject synchronizationObject, bool withCustomFields = false)
        {
            ColumnRow columnRow = new ColumnRow(synchronizationObject, withCustomFields ? CustomFieldsSupport : null);

            ColumnRows.Add(columnRow);
        }

        public void AddParameterFromSynchronizationObject(Model.Data.Procedures.Parameters.ParameterSynchronizationObject parameterSynchronizationObject, bool withCustomFields)
        {
            ParameterRow parameterRow = new ParameterRow(parameterSynchronizationObject, withCustomFields ? CustomFieldsSupport : null);

            ParameterRows.Add(parameterRow);
        }

        public void AddDependencyFromSynchronizationObject(Model.Data.Dependencies.DependencySynchronizationObject synchronizationObject)
        {
            DependencyRow dependencyRow = new DependencyRow(synchronizationObject);

            DependenciesRows.Add(dependencyRow);
        }

        public void AddTriggerFromSynchronizationObject(Model.Data.Tables.Triggers.TriggerSynchronizationObject triggerSynchronizationObject, bool withCustomFields)
        {
            TriggerRow triggerRow = new TriggerRow(triggerSynchronizationObject, withCustomFields ? CustomFieldsSupport : null);

            TriggerRows.Add(triggerRow);
        }

        /// <summary>
        /// Unique constraints also arrive once per column; they are grouped by database, table,
        /// name and type so that a multi-column key becomes a single row.
        /// </summary>
        public void AddUniqueConstraintFromSynchronizationObject(Model.Data.Tables.Constraints.UniqueConstraintSynchronizationObject synchronizationObject, bool withCustomFields)
        {
            UniqueConstraintRow uniqueConstraintRow = new UniqueConstraintRow(synchronizationObject, withCustomFields ? CustomFieldsSupport : null);
            UniqueConstraintColumnRow uniqueConstraintColumnRow = new UniqueConstraintColumnRow(synchronizationObject);
            var existingUniqueConstraintRow = UniqueConstraintRows
                .Where(x => x.DatabaseName.Equals(uniqueConstraintRow.DatabaseName)
                            && x.TableSchema.Equals(uniqueConstraintRow.TableSchema)
                            && x.TableName.Equals(uniqueConstraintRow.TableName)
                            && x.Name.Equals(uniqueConstraintRow.Name)
                            && x.Type.Equals(uniqueConstraintRow.Type))
                .FirstOrDefault();
            // Only the first row of a group keeps its custom fields; later ones contribute just
            // their column.
            if (existingUniqueConstraintRow == null)
            {
                UniqueConstraintRows.Add(uniqueConstraintRow);
                existingUniqueConstraintRow = uniqueConstraintRow;
            }
            existingUniqueConstraintRow.Columns.Add(uniqueConstraintColumnRow);
        }
    }
}
