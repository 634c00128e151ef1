/*
 * Maps query results to objects by streaming a DbDataReader and letting each new T initialize
 * itself from the reader's current row. Each executing method opens the connection only if it is
 * not already open, and closes it in finally only in that case, so a connection the caller opened
 * stays open. Failures are rethrown wrapped with a caller method name. When execution logging is
 * on, the finally block also writes the elapsed time and the connection state before and after.
 * The synchronous list method can run the read inside a transaction at a chosen isolation level,
 * and the async one rethrows cancellation unwrapped.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Brivitro.Log.Execution;
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader
{
	public static class DbCommandExecuteExtensions
	{
		/// <summary>
		/// Passing an isolation level wraps the read in a new transaction at that level; with null,
		/// no transaction is started here.
		/// </summary>
		public static List<T> ExecuteForObjects<T>(this DbCommand command, IsolationLevel? isolationLevel = null)
			where T : IInitializable, new()
		{
			Stopwatch stopwatch = ExecutionLog.StartStopwatch();
			ConnectionState initialConnectionState = command.Connection.State;
            int? resultsCount = null;
            bool shouldOpenAndClose = command.IsConnectionNotOpened();
			var results = new List<T>();

			try
			{
				if (shouldOpenAndClose)
				{
					command.Connection.Open();
				}
				
				if (isolationLevel != null)
				{
					// The transaction only sets the isolation level for this read; it is disposed
					// when the block ends and no commit call is made.
					using (DbTransaction transaction = command.Connection.BeginTransaction(isolationLevel.Value))
					{
						command.Transaction = transaction;

						ExecuteReader(command, results);
					}
				}
				else
				{
					ExecuteReader(command, results);
				}
			}
			catch (Exception exception)
			{
				// Nesting 1 makes the helper read StackFrame(3), which skips the helper, this
				// method and its direct caller; when the one-parameter overload below is used, the
				// name reported is the code that called that overload.
				Support.Extensions.DbCommandExecuteExtensions.ThrowExceptionWithCallerMethodName("Executing SQL command exception.", exception, 1);
				throw;
			}
			finally
			{
				// This repeats the opening decision made before the try, so a connection the
				// caller opened is left open even on failure.
				if (shouldOpenAndClose)
				{
					command.Connection.Close();
				}

				if (ExecutionLog.IsLogEnabled)
				{
					ExecutionLog.WriteExecutionLog(
						stopwatch,
						command,
						initialConnectionState,
						command.Connection.State,
						Source.C_SharpManaged,
						QueryType.ExecuteReader,
						ExecutionLog.GetParametersInfo(command, $"Count of results: {(resultsCount.HasValue ? resultsCount.Value.ToString() : "NULL")}").ToArray());
				}
			}

			return results;
		}

		/// <summary>
		/// Appends every row in read order to the caller's list; if initialization fails partway,
		/// the rows already added stay in the list, but the caller then throws.
		/// </summary>
		private static void ExecuteReader<T>(DbCommand command, List<T> results)
			where T : IInitializable, new()
		{
			using (DbDataReader reader = command.ExecuteReader())
			{
				while (reader.Read())
				{
					T result = new T();

					result.Initialize(reader);

					results.Add(result);
				}
			}
		}

		/// <summary>
		/// A1 is unconstrained, so the value goes to the object overload of AddParameter; the
		/// command then runs with no isolation level and so without a transaction.
		/// </summary>
		public static List<T> ExecuteForObjects<T, A1>(this DbCommand command, string param1Name, A1 param1Value)
			where T : IInitializable, new()
		{
			command.AddParameter(param1Name, param1Value);

			return ExecuteForObjects<T>(command);
		}

		/// <summary>
		/// Reads at most the first row. With no rows it returns default(T), which is null for class
		/// types, and any further rows are ignored.
		/// </summary>
		public static T ExecuteForObject<T>(this DbCommand command)
			where T : IInitializable, new()
		{
			Stopwatch stopwatch = ExecutionLog.StartStopwatch();
			ConnectionState initialConnectionState = command.Connection.State;
			bool shouldOpenAndClose = command.IsConnectionNotOpened();
			T result = new T();

			try
			{
				if (shouldOpenAndClose)
				{
					command.Connection.Open();
				}

				using (DbDataReader reader = command.ExecuteReader())
				{
					if (reader.Read())
					{
						T item = new T();

						item.Initialize(reader);

						return item;
					}
					else
					{
						return default(T);
					}
				}
			}
			catch (Exception exception)
			{
				Support.Extensions.DbCommandExecuteExtensions.ThrowExceptionWithCallerMethodName("Executing SQL command exception.", exception, 1);
				throw;
			}
			finally
			{
				if (shouldOpenAndClose)
				{
					command.Connection.Close();
				}

				if (ExecutionLog.IsLogEnabled)
				{
					ExecutionLog.WriteExecutionLog(
						stopwatch,
						command,
						initialConnectionState,
						command.Connection.State,
						Source.C_SharpManaged,
						QueryType.ExecuteReader);
				}

			}
		}

        /// <summary>
        /// Follows the same flow as the synchronous list method but without the transaction option;
        /// the token is passed to the open call, to execution and to each read.
        /// </summary>
        public static async Task<List<T>> ExecuteForObjectsAsync<T>(this DbCommand command, CancellationToken cancellationToken = default)
            where T : IInitializable, new()
        {
            Stopwatch stopwatch = ExecutionLog.StartStopwatch();
            ConnectionState initialConnectionState = command.Connection.State;
            int? resultsCount = null;
            bool shouldOpenAndClose = command.IsConnectionNotOpened();
            var results = new List<T>();

            try
            {
                if (shouldOpenAndClose)
                {
                    await command.Connection.OpenAsync(cancellationToken);
                }

                // Catches a token that is already cancelled before execution, including the case
                // where no open call was made because the connection was already open.
                if (cancellationToken.IsCancellationRequested)
                {
                    throw new OperationCanceledException();
                }

                using (DbDataReader reader = await command.ExecuteReaderAsync(cancellationToken))
                {
                    while (await reader.ReadAsync(cancellationToken))
                    {
                        T result = new T();

                        result.Initialize(reader);

                        results.Add(result);
                    }
                }
            }
            catch (OperationCanceledException)
            {
                // Cancellation passes through unwrapped so callers can catch
                // OperationCanceledException; every other failure is wrapped by the next handler.
                throw;
            }
            catch (Exception exception)
            {
                Support.Extensions.DbCommandExecuteExtensions.ThrowExceptionWithCallerMethodName("Executing SQL command exception.", exception, 1);
                throw;
            }
            finally
            {
                // Closes synchronously, and this finally block still runs when the method ends by
                // cancellation.
                if (shouldOpenAndClose)
                {
                    command.Connection.Close();
                }

                if (ExecutionLog.IsLogEnabled)
                {
                    ExecutionLog.WriteExecutionLog(
                        stopwatch,
                        command,
                        initialConnectionState,
                        command.Connection.State,
                        Source.C_SharpManaged,
                        QueryType.ExecuteReader,
                        ExecutionLog.GetParametersInfo(command, $"Count of results: {(resultsCount.HasValue ? resultsCount.Value.ToString() : "NULL")}").ToArray());
                }
            }

            return results;
        }
    }
}
