using System.Collections.Generic;
using Brivitro.Model.Data.Object;

namespace Brivitro.Model.Data.AzureSynapsePipelines
{
    /// <summary>
    /// A Synapse pipeline or dataset as a synchronization object of the documented database; its
    /// folder is its schema, as for data factory objects. A workspace has no custom field values;
    /// the fields given are those the import fills.
    /// </summary>
    public class ObjectSynchronizationForAzureSynapsePipelinesObject : ObjectSynchronizationObject
    {
        public ObjectSynchronizationForAzureSynapsePipelinesObject(SynapsePipelineObject data, Dictionary<int, string> fieldsColumnIndexesAndTitles, string databaseName)
        {
            FieldsToLoadCodes = fieldsColumnIndexesAndTitles;
            DatabaseName = databaseName;
            Name = data.Name;
            Schema = data.Path;
            Description = data.Description;
            Type = data.Type;
            Subtype = data.Subtype;
            ExternalId = data.ExternalId;
            Initialize();
        }
    }
}
