/*
 * Marks a Cassandra-based connection as the Amazon Keyspaces type but refuses configuration from
 * login details, since SetConnection throws NotSupportedException for any LoginInfo.
 */
using Brivitro.ConfigurationFileHelperLibrary;
using Brivitro.Data.Commands.Enums;
using System;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    public class AmazonKeyspacesConnection : CassandraConnection
    {
        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.AmazonKeyspaces;
        }

        public override void SetConnection(LoginInfo loginInfo)
        {
            throw new NotSupportedException("Amazon Keyspaces repository is not supported.");
        }
    }
}
