using Brivitro.Data.Commands.Enums;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// Azure Analysis Services (Tabular) connection settings serialized to XML.
    /// </summary>
    public class AzureAsTabularConnection : SourceRowConnectionBase
    {
        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.AzureAsTabular;
        }
    }
}
