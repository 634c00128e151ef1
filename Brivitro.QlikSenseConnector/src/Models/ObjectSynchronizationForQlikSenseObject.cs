/*
 * Builds object-synchronization records of type Dataset from three Qlik sources: a dataset, a
 * table inside an app, and an app itself. They differ in subtype: QlikDataset, QlikTable and
 * QlikApp. Each constructor stores the database name and custom-field list before calling its
 * Initialize overload, which fills the fields and ends with base.Initialize.
 */
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Object;
using Brivitro.QlikSenseConnector.Models.QlikSenseObjects;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.QlikSenseConnector.Models;

public class ObjectSynchronizationForQlikSenseObject : ObjectSynchronizationReportLikeObject
{
    public ObjectSynchronizationForQlikSenseObject(DatasetObject dataset, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName)
    {
        this.DatabaseName = databaseName;
        this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
        Initialize(dataset);
    }

    public ObjectSynchronizationForQlikSenseObject(AppTableItem datasetTable, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName)
    {
        this.DatabaseName = databaseName;
        this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
        Initialize(datasetTable);
    }

    public ObjectSynchronizationForQlikSenseObject(AppObject app, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName)
    {
        this.DatabaseName = databaseName;
        this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
        Initialize(app);
    }


    void Initialize(DatasetObject dataset)
    {
        this.Name = dataset.Name;
        this.Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Dataset);
        this.Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Dataset, SharedObjectSubtypeEnum.ObjectSubtype.QlikDataset);
        this.Schema = string.Empty;
        // A missing dataset description becomes an empty string. Schema, Url and EmbedUrl are also
        // empty for datasets.
        this.Description = dataset.Description ?? string.Empty;
        this.ExternalId = dataset.ExternalId;
        this.CreateDate = dataset.CreateDate;
        this.ModifyDate = dataset.ModifyDate;
        this.Url = string.Empty;
        this.EmbedUrl = string.Empty;
        base.Initialize();
    }

    void Initialize(AppTableItem datasetTable)
    {
        // Table names carry their app as a prefix, so table "Orders" in app "Sales" becomes
        // "Sales.Orders".
        this.Name = $"{datasetTable.ApplicationName}.{datasetTable.Name}";
        this.Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Dataset);
        this.Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Dataset, SharedObjectSubtypeEnum.ObjectSubtype.QlikTable);
        // Schema is the name of the app's stream, or empty when the table or its stream is null.
        this.Schema = datasetTable?.Stream?.Name ?? string.Empty;
        this.Description = datasetTable.Description ?? string.Empty;
        this.ExternalId = datasetTable.ExternalId;
        this.Url = string.Empty;
        this.EmbedUrl = string.Empty;
        // Both ParentExternalId and Tag hold the table's SourceId, which ties the table record to
        // its source.
        this.ParentExternalId = datasetTable.SourceId;
        this.Tag = datasetTable.SourceId;
        base.Initialize();
    }

    void Initialize(AppObject app)
    {
        this.Name = app.Name;
        this.Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Dataset);
        this.Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Dataset, SharedObjectSubtypeEnum.ObjectSubtype.QlikApp);
        // The app's stream name serves as schema. An AppObject built from an AppFull without a
        // stream gets "Unpublished" here; one built from an AppItem has no stream and gets an
        // empty string.
        this.Schema = app?.Stream?.Name ?? string.Empty;
        this.Description = app.Description;
        // Definition carries the app's load script, and the app id becomes the ExternalId.
        this.Definition = app.Script;
        this.ExternalId = app.Id;
        this.CreateDate = app.CreateDate;
        this.ModifyDate = app.ModifyDate;
        this.Url = app.Url;
        this.EmbedUrl = string.Empty;
        base.Initialize();
    }
}
