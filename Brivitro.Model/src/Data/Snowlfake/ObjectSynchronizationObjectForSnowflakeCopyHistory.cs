using Brivitro.Model.Data.Object;

namespace Brivitro.Model.Data.Snowlfake
{
    /// <summary>
    /// An object made up to stand for a load of a table from a stage (COPY INTO in the copy
    /// history), so the load can carry lineage.
    /// </summary>
    public class ObjectSynchronizationObjectForSnowflakeCopyHistory : ObjectSynchronizationObject
    {
        public ObjectSynchronizationObjectForSnowflakeCopyHistory(string name, string schema, string databaseName, string type, string subtype,
            string description, string definition, string language, string functionType, string location, string externalId)
        {
            Name = name;
            Schema = schema;
            DatabaseName = databaseName;
            Type = type;
            Subtype = subtype;
            Description = description;
            Definition = definition;
            Language = language;
            FunctionType = functionType;
            Location = location;
            ExternalId = externalId;
            Initialize();
        }
    }
}
