using System.Collections.Generic;
using Brivitro.Model.Data.Object;

namespace Brivitro.Model.Data.AzureDataFactory
{
    /// <summary>
    /// A data factory object as a synchronization object of the documented database. A factory
    /// has no custom field values; the fields given are those the import fills.
    /// </summary>
    public class ObjectSynchronizationForAzureDataFactoryObject : ObjectSynchronizationObject
    {
        public ObjectSynchronizationForAzureDataFactoryObject(AdfOutputObject data, Dictionary<int, string> fieldsColumnIndexesAndTitles, string databaseName)
        {
            FieldsToLoadCodes = fieldsColumnIndexesAndTitles;
            DatabaseName = databaseName;
            Name = data.Name;
            Schema = data.Schema;
            Description = data.Description;
            Type = data.Type;
            Subtype = data.Subtype;
            ExternalId = data.ExternalId;
            Definition = data.Definition;
            Initialize();
        }
    }
}
