using Brivitro.Data.Commands.Enums;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// Interface tables connection settings serialized to XML.
    /// </summary>
    public class InterfaceTablesConnection : SourceRowConnectionBase
    {
        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.InterfaceTables;
        }
    }
}
