using Brivitro.Data.Commands.Enums;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// SharePoint lists connection settings serialized to XML.
    /// </summary>
    public class SharePointListsConnection : SourceRowConnectionBase
    {
        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.SharePointLists;
        }
    }
}
