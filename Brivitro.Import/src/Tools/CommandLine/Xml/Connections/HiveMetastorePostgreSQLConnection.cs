using Brivitro.Data.Commands.Enums;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// Hive metastore on PostgreSQL connection settings serialized to XML: those of PostgreSQL, read back as a metastore.
    /// </summary>
    public class HiveMetastorePostgreSQLConnection : PostgreSqlConnection
    {
        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.HiveMetastorePostgreSQL;
        }
    }
}
