/*
 * Runs Snowflake-specific statistics queries on top of a generic base class. CountRows and
 * ObjectQueryTimestamps fetch their command by the calling method's name and pass the database
 * name as a custom parameter. SetupAsync runs one session statement taken from the "Specific"
 * command group. CreateCommand builds each command on the shared Connection and applies the
 * configured timeout and an optional transaction.
 */
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling;
using Brivitro.DataSources.DbConnection.Support.Tools;
using Snowflake.Data.Client;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using System.Threading;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader;
using Brivitro.DataSources.DbConnection.Commands.BasicStatistics;

namespace Brivitro.DataSources.DbConnection.Snowflake.Commands {
    public class BasicStatisticsCommandsSet : BasicStatisticsCommandsSetBase<SnowflakeDbConnection> {
        public BasicStatisticsCommandsSet(ConfigurationDataBase configurationData, object connection = null)
            : base(configurationData, connection) { }

        /// <summary>
        /// Any exception, including cancellation, yields null instead of an empty sequence, so
        /// callers must check for null.
        /// </summary>
        public async override Task<IEnumerable<RowCountData>> CountRows(string databaseName, CancellationToken cancellationToken, DbTransaction transaction = null) {
            try {
                // The command is looked up by this method's name, so renaming the method changes
                // which query text is used.
                return await GetCommand(MethodName.GetMethodName(), transaction)
                    .AddCustomParameter("DATABASE", databaseName)
                    .ExecuteForObjectsAsync<InitializableRowCountData>(cancellationToken);
            } catch { return null; }
        }

        /// <summary>
        /// Follows the same lookup-by-name and null-on-failure pattern as CountRows.
        /// </summary>
        public override async Task<IEnumerable<QueryTimeStampsData>> ObjectQueryTimestamps(string databaseName, int versionNumber, CancellationToken cancellationToken, DbTransaction transaction = null) {
            try {
                return await GetCommand(MethodName.GetMethodName(), transaction)
               .AddCustomParameter("DATABASE", databaseName)
               .ExecuteForObjectsAsync<InitializableQueryTimeStampsData>(cancellationToken);
            } catch { return null; }
        }

        public override DbCommand CreateCommand(string commandText, DbTransaction transaction = null) {
            DbCommand command = Connection.CreateCommand();

            command.CommandText = commandText;
            // This runs every time a command is built, so all pooled Snowflake connections are
            // cleared on each creation.
            SnowflakeDbConnectionPool.ClearAllPools();
            command.CommandTimeout = this.ConfigurationData.CommandsTimeout;
            if (transaction != null) command.Transaction = transaction;
            return command;
        }

        protected override async Task SetupAsync(CancellationToken cancellationToken, DbTransaction transaction = null) {
            await SetQuotedIdentifiersIgnoreCaseForSession(cancellationToken, transaction);
        }

        private async Task SetQuotedIdentifiersIgnoreCaseForSession(CancellationToken cancellationToken, DbTransaction transaction = null) {
            var command = GetCommand(MethodName.GetMethodName(), "Specific", transaction);

            // The connection is opened and closed here only if it was not already open, so a
            // caller's open connection stays open.
            bool shouldOpenAndClose = command.IsConnectionNotOpened();

            if (shouldOpenAndClose)
                await command.Connection.OpenAsync(cancellationToken);

            await command.ExecuteNonQueryAsync(cancellationToken);

            if (shouldOpenAndClose)
                command.Connection.Close();
        }
    }
}
