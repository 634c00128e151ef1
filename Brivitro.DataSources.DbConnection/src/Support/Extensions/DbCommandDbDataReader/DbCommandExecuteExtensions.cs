/*
 * Runs a command through a data reader and maps the rows into a list of IInitializable objects, a
 * single object, or a list of first-column values. Each method opens the connection only if it was
 * not open yet and closes it again in finally, so a connection the caller opened stays open.
 * Cancellation exceptions pass through unchanged. Any other failure is rethrown wrapped: with the
 * SQL file name from the command text if there is one, otherwise with the caller's method name.
 * When execution logging is on, the finally block writes the elapsed time and the connection state
 * before and after.
 */
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Helpers.Extensions;
using Brivitro.Log.Execution;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandExecuteExtensions;

namespace Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader
{
    public static class DbCommandExecuteExtensions
    {
        #region DbDataReader

        public static async Task<List<T>> ExecuteForObjectsAsync<T>(this DbCommand command, CancellationToken cancellationToken)
            where T : IInitializable, new()
        {
            // The state is captured before opening, and the finally block closes before it logs. A
            // connection this method opened logs as Closed before and Closed after; one the caller
            // owns logs as Open and Open.
            var stopwatch = ExecutionLog.StartStopwatch();
            var initialConnectionState = command.Connection.State;
            int? resultsCount = null;
            bool shouldOpenAndClose = command.IsConnectionNotOpened();
            List<T> results = new List<T>();
            try
            {
                if (shouldOpenAndClose)
                    await command.Connection.OpenAsync(cancellationToken);
                // This check throws without the token, after the connection has already been
                // opened; the finally block still closes it.
                if (cancellationToken.IsCancellationRequested)
                    throw new OperationCanceledException();
                using (var reader = await command.ExecuteReaderAsync(cancellationToken))
                { 
                    // Initialize gets the live reader and may advance it. A type that reads the
                    // remaining rows itself, as the fail result classes do, ends this loop after
                    // one object.
                    while (await reader.ReadAsync(cancellationToken))
                    {
                        var result = new T();
                        result.Initialize(reader);
                        results.Add(result);
                    }
                }
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // ThrowExceptionWithSqlFileName throws only when the first line of the command
                // text carries a file name marker; otherwise ThrowExceptionWithCallerMethodName
                // throws with nesting 1. The trailing throw is never reached.
                ThrowExceptionWithSqlFileName(command, ex);
                ThrowExceptionWithCallerMethodName("Executing SQL command exception.", ex, 1);
                throw;
            }
            finally
            {
                if (shouldOpenAndClose)
                    command.Connection.Close();
                if (ExecutionLog.IsLogEnabled)
                    ExecutionLog.WriteExecutionLog(stopwatch, command, initialConnectionState, command.Connection.State, 2, 3, ExecutionLog.GetParametersInfo(command, "Count of results: " + (resultsCount.HasValue ? resultsCount.Value.ToString() : "NULL")).ToArray());
            }
            return results;
        }

        public static async Task<T> ExecuteForObjectAsync<T>(this DbCommand command, CancellationToken cancellationToken)
            where T : IInitializable, new()
        {
            var stopwatch = ExecutionLog.StartStopwatch();
            var initialConnectionState = command.Connection.State;
            bool shouldOpenAndClose = command.IsConnectionNotOpened();
            T result = new T();
            try
            {
                if (shouldOpenAndClose)
                    await command.Connection.OpenAsync(cancellationToken);
                if (cancellationToken.IsCancellationRequested)
                    throw new OperationCanceledException();
                using (var reader = await command.ExecuteReaderAsync(cancellationToken))
                {
                    // Only the first row is read. With no rows the method returns default, which
                    // is null for a reference type, and any further rows are dropped when the
                    // reader is disposed.
                    if (await reader.ReadAsync(cancellationToken))
                    {
                        T result2 = new T();
                        result2.Initialize(reader);
                        result = result2;
                    }
                    else
                        return default;
                }
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ThrowExceptionWithSqlFileName(command, ex);
                ThrowExceptionWithCallerMethodName("Executing SQL command exception.", ex, 1);
                throw;
            }
            finally
            {
                if (shouldOpenAndClose)
                    command.Connection.Close();
                if (ExecutionLog.IsLogEnabled)
                    ExecutionLog.WriteExecutionLog(stopwatch, command, initialConnectionState, command.Connection.State, 2, 3);
            }
            return result;
        }

        public static async Task<List<T>> ExecuteForValuesAsync<T>(this DbCommand command, CancellationToken cancellationToken)
        {
            var stopwatch = ExecutionLog.StartStopwatch();
            var initialConnectionState = command.Connection.State;
            int? resultsCount = null;
            bool shouldOpenAndClose = command.IsConnectionNotOpened();
            List<T> result = new List<T>();
            try
            {
                if (shouldOpenAndClose)
                    await command.Connection.OpenAsync(cancellationToken);
                // Unlike the other two methods, this check throws with the token attached.
                cancellationToken.ThrowIfCancellationRequested();
                using (var reader = await command.ExecuteReaderAsync(cancellationToken))
                {
                    while (await reader.ReadAsync(cancellationToken))
                    {
                        // Each row gives only column 0, read through Field<T>, and all other
                        // columns are ignored. For example, rows (1,'a') and (2,'b') give [1, 2].
                        result.Add(reader.Field<T>(0));
                    }
                }
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ThrowExceptionWithSqlFileName(command, ex);
                ThrowExceptionWithCallerMethodName("Executing SQL command exception.", ex, 1);
                throw;
            }
            finally
            {
                if (shouldOpenAndClose)
                    command.Connection.Close();
                if (ExecutionLog.IsLogEnabled)
                    ExecutionLog.WriteExecutionLog(stopwatch, command, initialConnectionState, command.Connection.State, 2, 3, ExecutionLog.GetParametersInfo(command, "Count of results: " + (resultsCount.HasValue ? resultsCount.Value.ToString() : "NULL")).ToArray());
            }
            return result;
        }

        #endregion DbDataReader
    }
}
