using Brivitro.Data.Commands.Enums;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// MySQL connection settings serialized to XML.
    /// </summary>
    public class MySQLCoreConnection : SourceRowConnectionBase
    {
        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.MySQLCore;
        }
    }
}
