/*
 * Builds each command through the base statistics command set, then points an Oracle connection at
 * the oracleWallet folder under the configuration folder before returning the command. The folder
 * is set only while that connection is not open, so a command on an already open connection keeps
 * its current setting.
 */
using Brivitro.ConfigurationFileHelperLibrary;
using Brivitro.DataSources.DbConnection.Configuration;
using Oracle.ManagedDataAccess.Client;
using System.Data;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Oracle.Commands;
public class AdoOracleBasicStatisticsCommandsSet : BasicStatisticsCommandsSet<OracleConnection>
{
    public AdoOracleBasicStatisticsCommandsSet(ConfigurationDataBase configurationData, object connection = null) : base(configurationData,
        connection)
    { }

    public override DbCommand CreateCommand(string commandText, DbTransaction transaction = null)
    {
        var command = base.CreateCommand(commandText, transaction);

        SetOracleTnsAdminForCommandConnection(command);

        return command;
    }

    private void SetOracleTnsAdminForCommandConnection(DbCommand command)
    {
        // A null command, a missing connection or a connection of another provider all give null
        // here, so nothing is changed.
        var connection = command?.Connection as OracleConnection;

        if (connection != null && connection.State != ConnectionState.Open)
        {
            // The path is joined with a backslash, so a configuration folder "conf" gives
            // "conf\oracleWallet".
            connection.TnsAdmin = ConfigurationFileHelper.GetConfFolderPath() + @"\oracleWallet";
        }
    }
}
