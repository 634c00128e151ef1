using Brivitro.Data.Commands.Enums;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// Cosmos DB (SQL API) connection settings serialized to XML.
    /// </summary>
    public class CosmosDbSqlConnection : SourceRowConnectionBase
    {
        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.CosmosDBSql;
        }
    }
}
