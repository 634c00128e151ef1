using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.MongoDB
{
    /// <summary>
    /// A collection of a document database as an object: its name, the database that holds it,
    /// the kind it is imported as and an optional description.
    /// </summary>
    public class BsonTable
    {
        public BsonTable(string name, string databaseName, SharedObjectTypeEnum.ObjectType objectType, SharedObjectSubtypeEnum.ObjectSubtype subtype, string description)
        {
            Name = name;
            DatabaseName = databaseName;
            ObjectType = objectType;
            Subtype = subtype;
            Description = description;
        }

        public string Name { get; }
        public string DatabaseName { get; }
        public SharedObjectTypeEnum.ObjectType ObjectType { get; }
        public SharedObjectSubtypeEnum.ObjectSubtype Subtype { get; }
        public string Description { get; }
    }
}
