using Brivitro.Data.Commands.Enums;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// Power BI reports and datasets connection settings serialized to XML.
    /// </summary>
    public class PowerBiReportsAndDatasetsConnection : SourceRowConnectionBase
    {
        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.PowerBi;
        }
    }
}
