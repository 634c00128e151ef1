using Brivitro.Data.Commands.Enums;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// Power BI Report Server connection settings serialized to XML.
    /// </summary>
    public class PowerBiReportServerConnection : SourceRowConnectionBase
    {
        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.PowerBiReportServer;
        }
    }
}
