using Brivitro.Data.Commands.Enums;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// dbt Cloud connection settings serialized to XML.
    /// </summary>
    public class DBTCloudConnection : SourceRowConnectionBase
    {
        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.DBTCloud;
        }
    }
}
