/*
 * Executes commands for a scalar, an affected-row count or a whole result table, and provides the
 * shared helpers for connection state and error wrapping that the reader-based methods also use.
 * Every execute method opens the connection only when it is not open and closes it in finally.
 * Failures are rethrown as a new Exception that wraps the original and adds either the SQL file
 * name from a marker line or the calling method's name. With execution logging on, results are
 * kept in locals so the finally block can log them.
 */
using Brivitro.Helpers.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.DataSources.Common.Models;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Log.Execution;
using Microsoft.Data.SqlClient;

namespace Brivitro.DataSources.DbConnection.Support.Extensions
{
    public static class DbCommandExecuteExtensions
    {
        #region Execute results

        /// <summary>
        /// Reads a scalar asynchronously and converts it to T through ConvertValue. The token is
        /// checked after opening but is not passed to ExecuteScalarAsync, so it does not cancel a
        /// query that is already running.
        /// </summary>
        public static async Task<T> ExecuteScalarManagedAsync<T>(this DbCommand command, CancellationToken cancellationToken)
        {
            var stopwatch = ExecutionLog.StartStopwatch();
            var initialConnectionState = command.Connection.State;
            T result = default;
            bool shouldOpenAndClose = command.IsConnectionNotOpened();
            try
            {
                if (shouldOpenAndClose)
                    await command.Connection.OpenAsync(cancellationToken);
                cancellationToken.ThrowIfCancellationRequested();
                // With logging off, the value is returned directly. With logging on, it is kept in
                // result so the finally block can log it, for example as "Result: 42".
                if (!ExecutionLog.IsLogEnabled)
                    return (await command.ExecuteScalarAsync()).ConvertValue<T>();

                var currentData = await command.ExecuteScalarAsync();
                result = currentData.ConvertValue<T>();
                return result;
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (SqlException ex) when (ex.Number == 103010)
            {
                // These two SQL Server error numbers get their own message and skip the file-name
                // lookup. Any other SqlException falls through to the general handler.
                ThrowExceptionWithCallerMethodName("You have a problem with your query. There are invisible characters that may cause error.", ex, 1);
                throw;
            }
            catch (SqlException ex) when (ex.Number == 16562)
            {
                ThrowExceptionWithCallerMethodName("You have a problem with your database. External table is not accessible because location does not exist or it is used by another process.", ex, 1);
                throw;
            }
            catch (Exception ex)
            {
                // Here nesting stays 0, unlike in the other handlers, so one frame fewer is
                // skipped when the caller is named.
                ThrowExceptionWithSqlFileName(command, ex);
                ThrowExceptionWithCallerMethodName("Executing scalar SQL command exception.", ex);
                throw;
            }
            finally
            {
                if (shouldOpenAndClose)
                    command.Connection.Close();
                if (ExecutionLog.IsLogEnabled)
                    ExecutionLog.WriteExecutionLog(stopwatch, command, initialConnectionState, command.Connection.State, 2, 3, ExecutionLog.GetParametersInfo(command, "Result: " + (result != null ? result.ToString() : "NULL")).ToArray());
            }
        }

        public static async Task<int> ExecuteNonQueryManagedAsync(this DbCommand command, CancellationToken cancellationToken)
        {
            return await command.ExecuteNonQueryManagedPrivateAsync(cancellationToken);
        }

        /// <summary>
        /// Holds the actual execution for ExecuteNonQueryManagedAsync. It has no separate
        /// OperationCanceledException handler, so a cancellation is wrapped in a new Exception like
        /// any other failure.
        /// </summary>
        private static async Task<int> ExecuteNonQueryManagedPrivateAsync(this DbCommand command, CancellationToken cancellationToken)
        {
            var stopwatch = ExecutionLog.StartStopwatch();
            var initialConnectionState = command.Connection.State;
            int? result = null;
            bool shouldOpenAndClose = command.IsConnectionNotOpened();
            try
            {
                if (shouldOpenAndClose)
                    await command.Connection.OpenAsync(cancellationToken);
                cancellationToken.ThrowIfCancellationRequested();
                if (!ExecutionLog.IsLogEnabled)
                    return await command.ExecuteNonQueryAsync(cancellationToken);

                // With logging on, the count is kept for the log, for example "Result: 3" for
                // three affected rows. It stays NULL in the log when execution failed.
                result = await command.ExecuteNonQueryAsync(cancellationToken);
                return result.Value;
            }
            catch (Exception ex)
            {
                ThrowExceptionWithSqlFileName(command, ex);
                ThrowExceptionWithCallerMethodName("Executing non query SQL command exception.", ex, 1);
                throw;
            }
            finally
            {
                if (shouldOpenAndClose)
                    command.Connection.Close();
                if (ExecutionLog.IsLogEnabled)
                    ExecutionLog.WriteExecutionLog(stopwatch, command, initialConnectionState, command.Connection.State, 2, 3, ExecutionLog.GetParametersInfo(command, "Result: " + (result.HasValue ? result.Value.ToString() : "NULL")).ToArray());
            }
        }

        #endregion Execute results

        #region Base SQL Execution

        /// <summary>
        /// Any state other than Open, such as Closed or Broken, counts as not opened. The execute
        /// methods then open the connection themselves and close it afterwards.
        /// </summary>
        public static bool IsConnectionNotOpened(this DbCommand command)
        {
            return command.Connection.State != System.Data.ConnectionState.Open;
        }

        #endregion Base SQL Execution

        #region Exceptions

        /// <summary>
        /// Always throws. StackFrame(2 + nesting) skips this method and its direct caller, so
        /// nesting 0 names the method that called the execute method, and each extra level moves
        /// one frame further up. The message joins the text, the caller's type and method name, and
        /// the original exception's ToString; the original is kept as the inner exception.
        /// </summary>
        public static void ThrowExceptionWithCallerMethodName(string message, Exception exception, int nesting = 0)
        {
            var method = (new StackFrame(2 + nesting)).GetMethod();
            throw new Exception($"{message}{Environment.NewLine}Caller method name: {method.ReflectedType.FullName}.{method.Name}.{exception.ToString()}", exception);
        }

        /// <summary>
        /// Throws only when the first line of the command text starts with "-- Filename: "; for
        /// example, "-- Filename: Load.sql" puts Load.sql in the message, using the timeout wording
        /// when IsTimeout is true. Without the marker, or if reading the first line fails, it
        /// returns normally so the caller can throw its own wrapper.
        /// </summary>
        public static void ThrowExceptionWithSqlFileName(DbCommand dbCommand, Exception exception)
        {
            string firstLine = null;
            try
            {
                firstLine = dbCommand.CommandText.GetFirstLine();
                if (!firstLine.StartsWith("-- Filename: "))
                    return;
                firstLine = firstLine.Replace("-- Filename: ", "");
            }
            catch { }
            if (!string.IsNullOrWhiteSpace(firstLine))
            {
                if (exception.IsTimeout())
                    throw new Exception($"Timeout occurred while performing script: {firstLine}. {exception.ToString()}", exception);
                throw new Exception($"Exception thrown while performing script: {firstLine}. {exception.ToString()}", exception);
            }
        }

        #endregion Exceptions

        #region Data transformation

        /// <summary>
        /// Runs the command synchronously into a DataTable and regroups it by column. Each
        /// ColumnWithValues gets a column name and that column's values in row order, converted to
        /// T. For example, 3 rows of 2 columns give 2 entries with 3 values each, and no rows give
        /// columns with empty value lists.
        /// </summary>
        public static List<ColumnWithValues> ExecuteForValues<T>(this DbCommand command)
        {
            var result = command.Execute();
            var columns = new List<ColumnWithValues>();
            foreach (DataColumn column in result.Columns)
            {
                var columnInfo = new ColumnWithValues(column.ColumnName);
                columns.Add(columnInfo);
                foreach (DataRow row in result.Rows)
                {
                    var rawValue = row[column.ColumnName];
                    columnInfo.Values.Add(rawValue.ConvertValue<T>());
                }
            }
            return columns;
        }

        private static DataTable Execute(this DbCommand command)
        {
            return command.ExecutePrivate();
        }

        private static DataTable ExecutePrivate(this DbCommand command)
        {
            var stopwatch = ExecutionLog.StartStopwatch();
            var initialConnectionState = command.Connection.State;
            int? resultsCount = null;
            bool shouldOpenAndClose = command.IsConnectionNotOpened();
            try
            {
                if (shouldOpenAndClose)
                    command.Connection.Open();
                // Constraints are switched off on a containing DataSet before Load. This stops key
                // or nullability constraints taken from the reader's schema from rejecting
                // duplicate or null rows.
                DataSet dataSet = new DataSet();
                DataTable result = new DataTable();
                dataSet.Tables.Add(result);
                dataSet.EnforceConstraints = false;
                result.Load(command.ExecuteReader());
                if (ExecutionLog.IsLogEnabled)
                    resultsCount = result.Rows.Count;
                return result;
            }
            catch (Exception ex)
            {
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
        }

        /// <summary>
        /// Synchronous counterpart of ExecuteScalarManagedAsync, with the same open/close,
        /// conversion and logging. Only error 16562 gets a special message, and the general handler
        /// does not look for an SQL file name.
        /// </summary>
        public static T ExecuteScalarManaged<T>(this DbCommand command)
        {
            var stopwatch = ExecutionLog.StartStopwatch();
            var initialConnectionState = command.Connection.State;
            T result = default;
            bool shouldOpenAndClose = command.IsConnectionNotOpened();
            try
            {
                if (shouldOpenAndClose)
                    command.Connection.Open();
                if (!ExecutionLog.IsLogEnabled)
                    return command.ExecuteScalar().ConvertValue<T>();

                result = command.ExecuteScalar().ConvertValue<T>();
                return result;
            }
            catch (SqlException ex) when (ex.Number == 16562)
            {
                ThrowExceptionWithCallerMethodName("You have a problem with your database. External table is not accessible because location does not exist or it is used by another process.", ex, 1);
                throw;
            }
            catch (Exception ex)
            {
                ThrowExceptionWithCallerMethodName("Executing scalar SQL command exception.", ex);
                throw;
            }
            finally
            {
                if (shouldOpenAndClose)
                    command.Connection.Close();
                if (ExecutionLog.IsLogEnabled)
                    ExecutionLog.WriteExecutionLog(stopwatch, command, initialConnectionState, command.Connection.State, 2, 3, ExecutionLog.GetParametersInfo(command, "Result: " + (result != null ? result.ToString() : "NULL")).ToArray());
            }
        }



        #endregion Data transformation
    }
}
