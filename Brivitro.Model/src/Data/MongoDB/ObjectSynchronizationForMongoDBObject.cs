using Brivitro.Model.Data.Object;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.MongoDB
{
    /// <summary>
    /// A collection as a synchronization object of the documented database. The database of the
    /// collection becomes its schema, so collections of several databases stay apart in one
    /// documentation.
    /// </summary>
    public class ObjectSynchronizationForMongoDBObject : ObjectSynchronizationObject
    {
        public ObjectSynchronizationForMongoDBObject(BsonTable table, string databaseName)
        {
            Name = table.Name;
            Schema = table.DatabaseName;
            DatabaseName = databaseName;
            Type = SharedObjectTypeEnum.TypeToString(table.ObjectType);
            Subtype = SharedObjectSubtypeEnum.TypeToString(table.ObjectType, table.Subtype);
            Description = table.Description;
            Initialize();
        }
    }
}
