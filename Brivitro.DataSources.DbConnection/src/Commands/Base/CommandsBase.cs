/*
 * Builds database commands for a concrete ADO.NET connection type from SQL text stored as embedded
 * resources, and runs delegates inside transactions. GetCommand forms a resource name from the
 * prefix and the method name. LoadSqlCommand reads that text, and CreateCommand binds it to a
 * connection and an optional transaction. After KeepAndUseOneConnection is called, SavedConnection
 * lazily creates and opens one shared connection that later commands reuse.
 * RunTransactionallyAsync opens its own connection and transaction unless the caller passes one,
 * and it commits only the transactions it began.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.Log.Execution;

namespace Brivitro.DataSources.DbConnection.Commands.Base
{
    public abstract class CommandsBase<ConnectionType> : CommandsBaseNoConnectionType
        where ConnectionType : System.Data.Common.DbConnection, new()
    {
        /// <summary>
        /// CreateCommand uses this connection only to create the command object; the command is
        /// then rebound to the saved connection, a new connection or the transaction's connection.
        /// </summary>
        protected ConnectionType Connection { get; set; }
        /// <summary>
        /// Only KeepAndUseOneConnection sets this, and nothing here resets it; while it is false,
        /// SavedConnection returns null.
        /// </summary>
        private bool keepAndUseOneConnection;
        private ConnectionType savedConnection;

        public enum TransactionStatusEnum { NotSet, Rollback }

        /// <summary>
        /// Starts with a new connection built from the configured connection string. A connection
        /// argument replaces it only when it is of ConnectionType, so null or any other type is
        /// ignored.
        /// </summary>
        public CommandsBase(ConfigurationDataBase configurationData, string commandsPrefix, object connection = null) : base(configurationData, commandsPrefix)
        {
            ConnectionType conn = new();
            conn.ConnectionString = configurationData.ConnectionString;
            Connection = conn;
            if (connection is ConnectionType connectionType)
            {
                Connection = connectionType;
            }
        }

        public void SetConnection(ConnectionType connection)
        {
            Connection = connection; ;
        }

        protected void CancelQueryExecution(DbCommand command)
        {
            command.Cancel();
        }

        /// <summary>
        /// Runs the overridable SetupAsync first, so its work is finished before the action
        /// receives the same token and transaction.
        /// </summary>
        protected async Task<TResult> ExecuteWithSetup<TResult>(Func<CancellationToken, DbTransaction, Task<TResult>> action, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            await SetupAsync(cancellationToken, transaction);

            return await action(cancellationToken, transaction);
        }

        /// <summary>
        /// Does nothing here; derived classes override it to prepare state before ExecuteWithSetup
        /// calls the action.
        /// </summary>
        protected virtual async Task SetupAsync(CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            await Task.CompletedTask;
        }

        /// <summary>
        /// Returns null when sharing is off, or when creating or opening the connection throws. In
        /// that case the field is cleared, so the next read tries again with a fresh connection.
        /// </summary>
        protected ConnectionType SavedConnection
        {
            get
            {
                try
                {
                    if (!keepAndUseOneConnection)
                        return null;
                    // if user wants to keep this connection, then he calls KeepAndUseOneConnection method
                    // and after every call of GetCommand(Private) we try to get one connection
                    if (savedConnection == null)
                    {
                        ConnectionType conn = new();
                        conn.ConnectionString = ConfigurationData.ConnectionString;
                        savedConnection = conn;
                    }
                    if (savedConnection.State != ConnectionState.Open)
                    {
                        savedConnection.Open();
                    }
                }
                catch
                {
                    savedConnection = null;
                }
                return savedConnection;
            }
        }

        public void KeepAndUseOneConnection()
        {
            keepAndUseOneConnection = true;
        }

        /// <summary>
        /// Chooses the command's connection in three steps. It uses the saved connection when one
        /// exists and the transaction is absent or belongs to it. Otherwise, with no transaction,
        /// it uses a new unopened connection built from the connection string. Otherwise it uses
        /// the transaction's own connection. The timeout always comes from configuration.
        /// </summary>
        public virtual DbCommand CreateCommand(string commandText, DbTransaction transaction = null)
        {
            ConnectionType connection = SavedConnection ?? Connection;

            var dbCommand = connection.CreateCommand();
            dbCommand.CommandText = commandText;

            // This reads the property again, which may try to reopen the connection. The saved
            // connection takes priority unless the given transaction belongs to another connection.
            if (SavedConnection != null && (transaction == null || transaction.Connection == SavedConnection))
            {
                dbCommand.Connection = SavedConnection;
            }
            // if transaction is on, then we don't create connection and just attach transaction to command
            else if (transaction == null)
            {
                // Each call that reaches this branch gets its own connection object, separate from
                // the Connection property.
                ConnectionType conn = new();
                conn.ConnectionString = ConfigurationData.ConnectionString;
                dbCommand.Connection = conn;
            }
            else
            {
                dbCommand.Connection = transaction.Connection;
            }
            dbCommand.CommandTimeout = ConfigurationData.CommandsTimeout;
            if (transaction != null)
            {
                dbCommand.Transaction = transaction;
            }
            return dbCommand;
        }

        protected DbCommand GetCommand(string methodName, DbTransaction transaction = null)
        {
            return GetCommandPrivate(CommandsPrefix, methodName, transaction);
        }

        // for situations when we have minor commands, which shouldn't have return value, for example LoadTableSample
        protected DbCommand GetCommand(string methodName, string additionalPrefix, DbTransaction transaction = null)
        {
            // Example: prefix X, additional prefix Y and method Z load the resource whose name
            // ends in X.Y.Z.sql.
            return GetCommandPrivate(CommandsPrefix + "." + additionalPrefix, methodName, transaction);
        }

        protected virtual DbCommand GetCommandPrivate(string commandsPrefix, string methodName, DbTransaction transaction = null)
        {
            // The SQL text is read from the resource again on every call; nothing is cached.
            return CreateCommand(LoadSqlCommand(commandsPrefix + "." + methodName), transaction);
        }

        private DbCommand GetCommandPrivate(string commandsPrefix, MethodBase method, DbTransaction transaction = null)
        {
            return GetCommandPrivate(commandsPrefix, method.Name, transaction);
        }

        private string LoadSqlCommand(string name)
        {
            string result;
            // The configured assembly holds the SQL resources; without configuration, the derived
            // type's assembly is searched instead.
            Assembly assembly = ConfigurationData != null ? ConfigurationData.Assembly : GetType().Assembly;
            // Example: assembly MyApp.Data, SqlFilesPath Sql and name PKFKTests.PKTest give
            // MyApp.Data.Sql.PKFKTests.PKTest.sql.
            string path = $"{assembly.GetName().Name}.{SqlFilesPath}.{name}.sql";
            try
            {
                // GetManifestResourceStream returns null for an unknown name, which makes the
                // StreamReader constructor throw; the catch then reports the full resource name.
                using var reader = new StreamReader(assembly.GetManifestResourceStream(path));
                result = reader.ReadToEnd();
                if (ExecutionLog.IsLogEnabled)
                {
                    // When logging is on, the resource name is prepended as a SQL comment, so
                    // logged SQL shows where it came from.
                    result = result.Insert(0, "-- Filename: " + path + Environment.NewLine + Environment.NewLine);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Loading SQL command exception. Name: \"" + path + "\".", ex);
            }
            return result;
        }
        /// <summary>
        /// Returns default without running anything when function is null. Without
        /// customTransaction, it opens a new connection, begins a transaction, commits on success
        /// and closes the connection in finally. With a custom transaction, it neither commits nor
        /// closes, leaving both to the transaction's owner.
        /// </summary>
        protected async Task<ResultType> RunTransactionallyAsync<ResultType>(
            Func<DbTransaction, Task<ResultType>> function,
            CancellationToken cancellationToken,
            DbTransaction customTransaction = null)
        {
            if (function is null)
            {
                return default;
            }
            bool hasNotCustomTransaction = customTransaction == null;
            ConnectionType connection = null;
            try
            {
                if (hasNotCustomTransaction)
                {
                    // building our own connection / transaction
                    ConnectionType conn = new();
                    conn.ConnectionString = ConfigurationData.ConnectionString;
                    connection = conn;
                    await connection.OpenAsync(cancellationToken);
                    // The transaction is disposed when this block exits, before the finally block
                    // closes the connection.
                    using var transaction = connection.BeginTransaction();
                    return await InvokeAction(function, transaction);
                }
                // using someone else's transaction
                return await InvokeAction(function, customTransaction, false);
            }
            catch (Exception)
            {
                // Rethrows the exception unchanged, keeping the stack trace; the finally block
                // still closes a connection this method opened.
                throw;
            }
            finally
            {
                if (hasNotCustomTransaction)
                {
                    connection.Close();
                }
            }
        }
        /// <summary>
        /// If the function fails, the transaction is rolled back and the failure is rethrown
        /// wrapped, so Commit is reached only after success.
        /// </summary>
        private async Task<ResultType> InvokeAction<ResultType>(Func<DbTransaction, Task<ResultType>> function, DbTransaction transaction, bool shouldCommit = true)
        {
            ResultType result = default;
            try
            {
                result = await function(transaction);
            }
            catch (Exception ex)
            {
                HandleExceptionInTransaction(transaction, function.Method.Name, ex);
            }
            if (shouldCommit)
            {
                transaction.Commit();
            }
            return result;
        }
        private void HandleExceptionInTransaction(DbTransaction transaction, string actionMethodName, Exception exception)
        {
            try
            {
                // Rollback errors are swallowed, so the thrown wrapper always carries the original
                // exception as its inner exception.
                transaction.Rollback();
            }
            catch (Exception) { }
            throw new Exception("Error in transaction occurred while processing method!" + Environment.NewLine
                + "Method name: " + actionMethodName + ".", exception);
        }
    }
}
