/*
 * A MariaDB Hive Metastore inherits the MySQL metastore behaviour but reports its own
 * DatabaseType. It also overrides setup from LoginInfo to throw NotSupportedException.
 */
using Brivitro.Data.Commands.Enums;
using System;
using Brivitro.ConfigurationFileHelperLibrary;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    public class HiveMetastoreMariaDBConnection : HiveMetastoreMySQLConnection
    {
        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.HiveMetastoreMariaDB;
        }

        public override void SetConnection(LoginInfo loginInfo)
        {
            throw new NotSupportedException("Hive Metastore MariaDB repository is not supported.");
        }
    }
}
