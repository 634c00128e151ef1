/*
 * Builds object synchronization records for Power BI items through static
 * CreateSynchronizationObject overloads, one per source model type. The private constructor sets
 * the shared state, which is custom fields, database name and an empty schema. Each overload then
 * fills the item's fields and calls Initialize before returning the record. Reports and dashboards
 * are built inline. Datasets, dataflows and metadata tables go through CreateDataset, which fixes
 * the type to Dataset and takes the subtype as an argument. The table overload assigns its parent
 * id and partition query on the record CreateDataset returns.
 */
using Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI;
using Brivitro.MicrosoftModel.SSRSModel.Models.Reports;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Object;
using Brivitro.Shared.Enums;
using Microsoft.PowerBI.Api.Models;
using System;
using System.Collections.Generic;

namespace Brivitro.PowerBiConnector
{
    /// <summary>
    /// Builds the object synchronization records of a Power BI workspace. Reports and dashboards
    /// are Power BI reports (a dashboard's title carries the "[DASHBOARD]" marker); datasets and
    /// dataflows are datasets of the Power BI dataset subtype (told apart by their external ids),
    /// the tables of a dataset's metadata are datasets of the Power BI table subtype, and the
    /// datasets of paginated reports are Power BI RDL datasets.
    /// </summary>
    public class ObjectSynchronizationForPowerBiReportObject : ObjectSynchronizationReportLikeObject
    {
        /// <summary>
        /// Appended to a dashboard's display name to form its Title, since dashboards share the
        /// report type and subtype.
        /// </summary>
        public const string DashboardMarker = "[DASHBOARD]";

        /// <summary>
        /// Private so records come only from the factories; Schema is always empty for these
        /// objects.
        /// </summary>
        private ObjectSynchronizationForPowerBiReportObject(IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            DatabaseName = databaseName;
            Schema = string.Empty;
        }

        /// <summary>
        /// A null report description is stored as an empty string, and the report's Id is kept in
        /// its string form as the external id.
        /// </summary>
        public static ObjectSynchronizationForPowerBiReportObject CreateSynchronizationObject(Report report,
            IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName)
        {
            var synchronizationObject = new ObjectSynchronizationForPowerBiReportObject(objectsToLoadCustomFields, databaseName)
            {
                Name = report.Name,
                Description = report.Description ?? string.Empty,
                ExternalId = report.Id.ToString(),
                Url = report.WebUrl,
                EmbedUrl = report.EmbedUrl,
                Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.PowerBIReport),
                Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.PowerBIReport, null)
            };
            // Initialize runs only after the object initializer has set every field, so it sees
            // the final values.
            synchronizationObject.Initialize();
            return synchronizationObject;
        }

        /// <summary>
        /// Name stays the plain display name, while Title gets the marker; for example "Sales"
        /// becomes the title "Sales [DASHBOARD]". Description is always empty.
        /// </summary>
        public static ObjectSynchronizationForPowerBiReportObject CreateSynchronizationObject(Dashboard dashboard,
            IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName)
        {
            var synchronizationObject = new ObjectSynchronizationForPowerBiReportObject(objectsToLoadCustomFields, databaseName)
            {
                Name = dashboard.DisplayName,
                Title = $"{dashboard.DisplayName} {DashboardMarker}",
                Description = string.Empty,
                ExternalId = dashboard.Id.ToString(),
                Url = dashboard.WebUrl,
                EmbedUrl = dashboard.EmbedUrl,
                Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.PowerBIReport),
                Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.PowerBIReport, null)
            };
            synchronizationObject.Initialize();
            return synchronizationObject;
        }

        /// <summary>
        /// The dataset's Id is passed as is and its description is always empty.
        /// </summary>
        public static ObjectSynchronizationForPowerBiReportObject CreateSynchronizationObject(Dataset dataset,
            IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName)
        {
            return CreateDataset(dataset.Name, string.Empty, dataset.Id, SharedObjectSubtypeEnum.ObjectSubtype.PowerBIDataset,
                objectsToLoadCustomFields, databaseName);
        }

        /// <summary>
        /// Dataflows share the dataset subtype; their external id is the ObjectId in string form.
        /// </summary>
        public static ObjectSynchronizationForPowerBiReportObject CreateSynchronizationObject(Dataflow dataflow,
            IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName)
        {
            return CreateDataset(dataflow.Name, dataflow.Description, dataflow.ObjectId.ToString(), SharedObjectSubtypeEnum.ObjectSubtype.PowerBIDataset,
                objectsToLoadCustomFields, databaseName);
        }

        /// <summary>
        /// A table of a dataset's metadata, named "dataset.table"; the M query of its partition,
        /// when there is one, is kept as the definition.
        /// </summary>
        public static ObjectSynchronizationForPowerBiReportObject CreateSynchronizationObject(Tables table,
            IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName, Partitions partition = null)
        {
            // With ParentName "Sales" and Name "Orders" the name is "Sales.Orders"; with a null or
            // empty parent it is just "Orders".
            var synchronizationObject = CreateDataset(string.IsNullOrEmpty(table.ParentName) ? table.Name : $"{table.ParentName}.{table.Name}",
                table.Description, table.ExternalId, SharedObjectSubtypeEnum.ObjectSubtype.PowerBITable, objectsToLoadCustomFields, databaseName);
            // Both values are set on the record after CreateDataset has already called Initialize
            // on it.
            synchronizationObject.ParentExternalId = table.ParentExternalId;
            // Without a partition the definition is null.
            synchronizationObject.Definition = partition?.QueryDefinition;
            return synchronizationObject;
        }

        /// <summary>
        /// Unlike the Tables overload, this kind of table gets the dataset subtype and no parent id
        /// or definition.
        /// </summary>
        public static ObjectSynchronizationForPowerBiReportObject CreateSynchronizationObject(TablePowerBiObject table,
            IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName)
        {
            return CreateDataset(table.Name, table.Description, table.ExternalId, SharedObjectSubtypeEnum.ObjectSubtype.PowerBIDataset,
                objectsToLoadCustomFields, databaseName);
        }

        /// <summary>
        /// A dataset declared in a paginated report, with its query as the definition.
        /// </summary>
        public static ObjectSynchronizationForPowerBiReportObject CreateSynchronizationObject(DataSet dataset,
            IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName)
        {
            // A missing query leaves Definition null. Url and EmbedUrl are not set for these
            // datasets.
            var synchronizationObject = new ObjectSynchronizationForPowerBiReportObject(objectsToLoadCustomFields, databaseName)
            {
                Name = dataset.Name,
                Description = string.Empty,
                ExternalId = dataset.MyExternalId,
                Definition = dataset.Query?.CommandText,
                Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.PowerBIRdlDataset),
                Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.PowerBIRdlDataset, null)
            };
            synchronizationObject.Initialize();
            return synchronizationObject;
        }

        /// <summary>
        /// Shared path for every Dataset-typed record: a null description becomes empty, the type
        /// is always Dataset, and only the subtype varies by caller.
        /// </summary>
        private static ObjectSynchronizationForPowerBiReportObject CreateDataset(string name, string description, string externalId,
            SharedObjectSubtypeEnum.ObjectSubtype subtype, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName)
        {
            var synchronizationObject = new ObjectSynchronizationForPowerBiReportObject(objectsToLoadCustomFields, databaseName)
            {
                Name = name,
                Description = description ?? string.Empty,
                ExternalId = externalId,
                Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Dataset),
                Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Dataset, subtype)
            };
            synchronizationObject.Initialize();
            return synchronizationObject;
        }
    }
}
