using Brivitro.Data.Commands.Enums;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// Snowflake enterprise lineage connection settings serialized to XML.
    /// </summary>
    public class SnowflakeEnterpriseLineageConnection : SourceRowConnectionBase
    {
        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.SnowflakeEnterpriseLineage;
        }
    }
}
