using Brivitro.Data.Commands.Enums;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// NetSuite (SuiteAnalytics Connect) connection settings serialized to XML.
    /// </summary>
    public class NetSuiteConnection : SourceRowConnectionBase
    {
        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.NetSuite;
        }
    }
}
