using Brivitro.Shared.Enums;

namespace Brivitro.App.Data.MetadataServer.Model
{
    /// <summary>
    /// The documented database a dependency tree is built from, so that objects of that database
    /// can be told apart from objects of other databases and shown with or without their schema.
    /// </summary>
    public class DatabaseInfo
    {
        public int? DocumentationId { get; set; }
        public SharedDatabaseTypeEnum.DatabaseType? DatabaseType { get; set; }
        public string Server { get; set; }
        public string Database { get; set; }
        public string DatabaseTitle { get; set; }
        public bool? HasMultipleSchemas { get; set; }
        public bool? ShowSchema { get; set; }
        public bool? ShowSchemaOverride { get; set; }
    }
}
