/*
 * Creates key test commands as the generic base does and, while a command's Oracle connection is
 * not open, sets its TnsAdmin to the oracleWallet folder under the configuration folder, the same
 * step the data quality set takes.
 */
using Brivitro.ConfigurationFileHelperLibrary;
using Brivitro.DataSources.DbConnection.Configuration;
using Oracle.ManagedDataAccess.Client;
using System.Data;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Oracle.Commands
{
    /// <summary>
    /// The Oracle key tests over the managed client, for connections that need the wallet folder.
    /// </summary>
    public class AdoOraclePKFKCommandsSet : PKFKCommandsSet<OracleConnection>
    {
        public AdoOraclePKFKCommandsSet(ConfigurationDataBase configurationData, object connection = null)
            : base(configurationData, connection)
        {
        }

        public override DbCommand CreateCommand(string commandText, DbTransaction transaction = null)
        {
            var command = base.CreateCommand(commandText, transaction);

            SetOracleTnsAdminForCommandConnection(command);

            return command;
        }

        private void SetOracleTnsAdminForCommandConnection(DbCommand command)
        {
            var connection = command?.Connection as OracleConnection;

            // A command with no connection, a non-Oracle connection or one already open is
            // returned untouched.
            if (connection != null && connection.State != ConnectionState.Open)
            {
                // For example, C:\Conf gives C:\Conf\oracleWallet.
                connection.TnsAdmin = ConfigurationFileHelper.GetConfFolderPath() + @"\oracleWallet";
            }
        }
    }
}
