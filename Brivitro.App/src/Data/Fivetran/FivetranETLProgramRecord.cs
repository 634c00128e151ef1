namespace Brivitro.App.Data.Fivetran
{
    /// <summary>
    /// One table a Fivetran connector syncs: where it is read (connector, source schema and
    /// table) and where it is written (destination schema and table). It is documented as an
    /// ETL program named after the destination table, under the connector's schema prefix.
    /// </summary>
    public class FivetranETLProgramRecord
    {
        public FivetranETLProgramRecord(string sourceConnectorId, string sourceService, string sourceSchemaPrefix,
            string schemaSourceName, string schemaDestinationName, string tableSourceName, string tableDestinationName)
        {
            SourceConnectorId = sourceConnectorId;
            SourceService = sourceService;
            SourceSchemaPrefix = sourceSchemaPrefix;
            SchemaSourceName = schemaSourceName;
            SchemaDestinationName = schemaDestinationName;
            TableSourceName = tableSourceName;
            TableDestinationName = tableDestinationName;
        }

        public string SourceConnectorId { get; }

        public string SourceService { get; }

        /// <summary>
        /// The connector's schema (prefix) in the destination.
        /// </summary>
        public string SourceSchemaPrefix { get; }

        public string SchemaSourceName { get; }

        public string SchemaDestinationName { get; }

        public string TableSourceName { get; }

        public string TableDestinationName { get; }

        /// <summary>
        /// The schema the ETL program is documented under: the connector's schema prefix.
        /// </summary>
        public string BrivitroSchemaName => SourceSchemaPrefix;

        /// <summary>
        /// The ETL program's name: the destination table it writes.
        /// </summary>
        public string BrivitroObjectName => TableDestinationName;
    }
}
