/*
 * Holds the details of one schema import run: the target database, import type, application and
 * parser versions, repository login, the source connection's settings, and the import and
 * execution identifiers.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class SchemaUpdate
    {
        /// <summary>
        /// Nullable, like ConnectionPort, so an unset id is kept apart from zero.
        /// </summary>
        public int? DatabaseId { get; set; }
        public string Type { get; set; }
        public string ImportType { get; set; }
        public string ApplicationName { get; set; }
        public string ApplicationVersion { get; set; }
        public string ParserVersion { get; set; }
        public string RepositoryLogin { get; set; }
        public string ConnectionHost { get; set; }
        public int? ConnectionPort { get; set; }
        public string ConnectionDatabaseName { get; set; }
        public string ConnectionDatabaseType { get; set; }
        public string ConnectionDBMSVersion { get; set; }
        public string ConnectionServiceName { get; set; }
        public string ConnectionUser { get; set; }
        public string ImportGuid { get; set; }
        public string ExecutionId { get; set; }
    }
}
