/*
 * Hive Metastore on Azure SQL inherits all SQL Server metastore behaviour and differs only in the
 * DatabaseType it reports.
 */
using Brivitro.Data.Commands.Enums;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    public class HiveMetastoreAzureSQLConnection : HiveMetastoreSQLServerConnection
    {
        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.HiveMetastoreAzureSQL;
        }
    }
}
