using Brivitro.Data.Commands.Enums;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// Interface tables (reporting) connection settings serialized to XML.
    /// </summary>
    public class InterfaceTablesReportingConnection : SourceRowConnectionBase
    {
        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.InterfaceTablesReporting;
        }
    }
}
