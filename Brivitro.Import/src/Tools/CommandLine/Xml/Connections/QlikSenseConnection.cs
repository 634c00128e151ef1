using Brivitro.Data.Commands.Enums;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// Qlik Sense connection settings serialized to XML.
    /// </summary>
    public class QlikSenseConnection : SourceRowConnectionBase
    {
        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.QlikSense;
        }
    }
}
