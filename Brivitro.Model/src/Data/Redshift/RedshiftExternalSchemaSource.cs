using System.Data.Common;

namespace Brivitro.Model.Data.Redshift
{
    /// <summary>
    /// The source behind an external schema: the database it maps, the kind of connection
    /// (DataCatalog, Hive, Postgres, Kinesis ...) and the connection options.
    /// </summary>
    public class RedshiftExternalSchemaSource
    {
        public RedshiftExternalSchemaSource(DbDataReader reader)
        {
            DatabaseName = reader["databasename"] as string;
            SchemaName = reader["schemaname"] as string;
            ConnectionType = reader["connection_type"] as string;
            Options = RedshiftConnectionOptions.Parse(reader["esoptions"] as string);
        }

        public string DatabaseName { get; }
        public string SchemaName { get; }
        public string ConnectionType { get; }
        public RedshiftConnectionOptions Options { get; }
    }
}
