using Brivitro.Data.Commands.Enums;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// MariaDB connection settings serialized to XML: those of MySQL, read back as a MariaDB source.
    /// </summary>
    public class MariaDbConnection : MySQLCoreConnection
    {
        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.MariaDB;
        }
    }
}
