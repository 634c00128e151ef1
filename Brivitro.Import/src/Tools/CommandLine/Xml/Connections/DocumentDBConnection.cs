using Brivitro.Data.Commands.Enums;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// Amazon DocumentDB connection settings serialized to XML.
    /// </summary>
    public class DocumentDBConnection : SourceRowConnectionBase
    {
        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.DocumentDB;
        }
    }
}
