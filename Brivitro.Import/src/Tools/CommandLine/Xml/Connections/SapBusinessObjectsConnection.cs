using Brivitro.Data.Commands.Enums;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// SAP BusinessObjects connection settings serialized to XML.
    /// </summary>
    public class SapBusinessObjectsConnection : SourceRowConnectionBase
    {
        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.SapBusinessObjects;
        }
    }
}
