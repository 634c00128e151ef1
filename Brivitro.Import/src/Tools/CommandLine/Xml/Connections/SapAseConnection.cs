using Brivitro.Data.Commands.Enums;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// SAP ASE connection settings serialized to XML.
    /// </summary>
    public class SapAseConnection : SourceRowConnectionBase
    {
        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.SapAse;
        }
    }
}
