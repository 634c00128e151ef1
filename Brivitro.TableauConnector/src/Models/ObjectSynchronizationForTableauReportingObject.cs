using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Object;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.TableauConnector.Models
{
    /// <summary>
    /// Builds one object synchronization record from Tableau metadata: a workbook becomes a
    /// report, a data source (published or embedded) a Tableau report dataset, a flow a Tableau
    /// report dataflow and a table of the data model (database, custom SQL or virtual connection
    /// table) a Tableau database table. DatabaseName and the custom fields to load are set before
    /// the base Initialize runs.
    /// </summary>
    public class ObjectSynchronizationForTableauReportingObject : ObjectSynchronizationReportLikeObject
    {
        /// <summary>
        /// The artificial project that holds the objects of the Tableau data model (database
        /// tables, custom SQL, virtual connection tables and flows).
        /// </summary>
        public const string DataModelSchema = "Tableau Data Model";

        public ObjectSynchronizationForTableauReportingObject(Workbook workbook, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields,
            Dictionary<string, string> customFieldsExtendedProperties, string databaseName)
        {
            SetCommon(objectsToLoadCustomFields, customFieldsExtendedProperties, databaseName);
            Name = workbook.Name;
            Schema = workbook.Schema;
            Description = workbook.Description ?? string.Empty;
            ExternalId = workbook.Id;
            Location = workbook.ProjectPath;
            Url = workbook.Url;
            Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Report);
            Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Report, null);
            Initialize();
        }

        public ObjectSynchronizationForTableauReportingObject(Datasource datasource, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields,
            Dictionary<string, string> customFieldsExtendedProperties, string databaseName)
        {
            SetCommon(objectsToLoadCustomFields, customFieldsExtendedProperties, databaseName);
            Name = datasource.Name;
            Schema = datasource.Schema;
            Description = string.Empty;
            ExternalId = datasource.Id;
            Location = datasource.ProjectPath;
            Url = datasource.Url;
            Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.DatasetTableauReport);
            Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.DatasetTableauReport, null);
            Initialize();
        }

        public ObjectSynchronizationForTableauReportingObject(Flow flow, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields,
            Dictionary<string, string> customFieldsExtendedProperties, string databaseName)
        {
            SetCommon(objectsToLoadCustomFields, customFieldsExtendedProperties, databaseName);
            Name = flow.Name;
            Schema = DataModelSchema;
            Description = flow.Description ?? string.Empty;
            ExternalId = flow.Id;
            Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.DataflowTableauReport);
            Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.DataflowTableauReport, null);
            Initialize();
        }

        /// <summary>
        /// Tables are named by their processed name (the name made unique with a hash) when the
        /// import has set one, and otherwise by their own name.
        /// </summary>
        public ObjectSynchronizationForTableauReportingObject(Table table, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields,
            Dictionary<string, string> customFieldsExtendedProperties, string databaseName)
        {
            SetCommon(objectsToLoadCustomFields, customFieldsExtendedProperties, databaseName);
            Name = string.IsNullOrEmpty(table.ProcessedName) ? table.Name : table.ProcessedName;
            Schema = DataModelSchema;
            Title = table.FullName;
            Description = table.Description ?? string.Empty;
            ExternalId = table.Id;
            Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.TableauDatabaseTable);
            Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.TableauDatabaseTable,
                SharedObjectSubtypeEnum.ObjectSubtype.TableauDatabaseTable);
            Initialize();
        }

        /// <summary>
        /// The custom field names mapped to the Tableau properties they are read from.
        /// </summary>
        public Dictionary<string, string> CustomFieldsExtendedProperties { get; private set; }

        private void SetCommon(IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields,
            Dictionary<string, string> customFieldsExtendedProperties, string databaseName)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            CustomFieldsExtendedProperties = customFieldsExtendedProperties ?? new Dictionary<string, string>();
            DatabaseName = databaseName;
        }
    }
}
