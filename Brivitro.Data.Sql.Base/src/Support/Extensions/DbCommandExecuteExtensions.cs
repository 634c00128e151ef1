/*
 * Executes commands and shapes their results: DataTables, typed column values, scalars,
 * affected-row counts and existence checks, with Cast converting database values. Each executing
 * method records the starting connection state, opens the connection only when it is not open,
 * runs the command, and in finally closes only what it opened. When ExecutionLog.IsLogEnabled, it
 * also logs timing, both connection states and a result summary. Errors are rethrown as a new
 * Exception that names a caller found by walking the stack, with the original attached. The
 * column-reading methods and ExecuteForIfExistsManaged go through ExecutePrivate, so the whole
 * result is buffered before any row is used.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using Brivitro.Log.Execution;
using System;
using System.Data;
using System.Linq;
using Brivitro.Data.Base.Commands.Results.Base;
using System.Threading;
using Microsoft.Data.SqlClient;
using System.Threading.Tasks;

namespace Brivitro.Data.Sql.Base.Support.Extensions
{
    public static class DbCommandExecuteExtensions
    {
        /// <summary>
        /// Only ConnectionState.Open counts as opened; callers use this single result to decide
        /// both whether to open and whether to close afterwards.
        /// </summary>
        public static bool IsConnectionNotOpened(this DbCommand command)
        {
            return command.Connection.State != ConnectionState.Open;
        }

        public static DataTable Execute(this DbCommand command)
        {
            return ExecutePrivate(command);
        }

        /// <summary>
        /// A1 is unconstrained, so this binds to the object overload of AddParameter, and a string
        /// or char argument skips the string and char DbType handling there.
        /// </summary>
        public static DataTable Execute<A1>(this DbCommand command, string param1Name, A1 param1Value)
        {
			command.AddParameter(param1Name, param1Value);

			return ExecutePrivate(command);
        }

        /// <summary>
        /// Each value goes through Cast, so DBNull becomes default(T). A T that Cast does not
        /// handle, such as long or decimal, throws NotImplementedException on the first row, while
        /// an empty result returns an empty list without checking T.
        /// </summary>
        public static List<T> ExecuteForValues<T>(this DbCommand command, string columnName)
        {
            DataTable table = Execute(command);

            List<T> results = new List<T>();

            foreach (DataRow row in table.Rows)
            {
                results.Add(Cast<T>(row[columnName]));
            }

            return results;
        }

        public static bool ExecuteForBoolean(this DbCommand command, string columnName)
        {
            var table = Execute(command);

            // Only the first row is read, so an empty result throws from Rows[0]; the direct cast
            // also throws if the value is DBNull or not a bool.
            return (bool)table.Rows[0][columnName];
        }

        /// <summary>
        /// The constraint ties the row type to TwoValuesResultBase&lt;T1, T2&gt;, so callers spell
        /// out T1 and T2 along with the row type; each column is converted with Cast before
        /// SetFirst and SetSecond.
        /// </summary>
        public static List<TwoValuesType> ExecuteForValues<TwoValuesType, T1, T2>(this DbCommand command, string firstColumnName, string secondColumnName)
            where TwoValuesType : TwoValuesResultBase<T1, T2>, new()
        {
            DataTable table = Execute(command);

            List<TwoValuesType> results = new List<TwoValuesType>();

            foreach (DataRow row in table.Rows)
            {
                TwoValuesType item = new TwoValuesType();

                item.SetFirst(Cast<T1>(row[firstColumnName]));
                item.SetSecond(Cast<T2>(row[secondColumnName]));

                results.Add(item);
            }

            return results;
        }

        /// <summary>
        /// Works the same way as the two-column version, with a third column converted and stored
        /// through SetThird.
        /// </summary>
        public static List<ThreeValuesType> ExecuteForValues<ThreeValuesType, T1, T2, T3>(this DbCommand command, string firstColumnName, string secondColumnName, string thirdColumnName)
            where ThreeValuesType : ThreeValuesResultBase<T1, T2, T3>, new()
        {
            DataTable table = Execute(command);

            List<ThreeValuesType> results = new List<ThreeValuesType>();

            foreach (DataRow row in table.Rows)
            {
                ThreeValuesType item = new ThreeValuesType();

                item.SetFirst(Cast<T1>(row[firstColumnName]));
                item.SetSecond(Cast<T2>(row[secondColumnName]));
                item.SetThird(Cast<T3>(row[thirdColumnName]));

                results.Add(item);
            }

            return results;
        }

        /// <summary>
        /// Returns the scalar exactly as ExecuteScalar gives it, null when there are no rows or
        /// DBNull for a null first column, with no conversion.
        /// </summary>
        public static object ExecuteScalarManaged(this DbCommand command)
        {
            ConnectionState initialConnectionState = command.Connection.State;
            object result = null;
            Stopwatch stopwatch = ExecutionLog.StartStopwatch();
            bool shouldOpenAndClose = command.IsConnectionNotOpened();

            try
            {
                if (shouldOpenAndClose)
                {
                    command.Connection.Open();
                }

                // The value is kept in result only when logging is on, because the finally block
                // runs after the return value is computed and reads result to log it; with logging
                // off result stays null and is never shown.
                if (!ExecutionLog.IsLogEnabled)
                {
                    return command.ExecuteScalar();
                }
                else
                {
                    result = command.ExecuteScalar();
                    return result;
                }
            }
            catch (SqlException e) when (e.Number == 16562)
            {
                // Error number 16562 gets its own message and nesting 1, so StackFrame(3) reports
                // the caller's caller, one frame further up than the general handler below.
                ThrowExceptionWithCallerMethodName("You have a problem with your database. External table is not accessible because location does not exist or it is used by another process.", e, 1);
                throw;
            }
            catch (Exception exception)
            {
                // Default nesting 0 means StackFrame(2), this method's direct caller.
                ThrowExceptionWithCallerMethodName("Executing scalar SQL command exception.", exception);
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
                        QueryType.ExecuteReader,
                        ExecutionLog.GetParametersInfo(command, $"Result: {(result != null ? result.ToString() : "NULL")}").ToArray());
                }
            }
        }

        /// <summary>
        /// Same flow as the object version, but the scalar goes through Cast, so no rows and DBNull
        /// both give default(T): 0 for int, null for int? or string.
        /// </summary>
        public static T ExecuteScalarManaged<T>(this DbCommand command)
        {
            Stopwatch stopwatch = ExecutionLog.StartStopwatch();
            ConnectionState initialConnectionState = command.Connection.State;
            T result = default(T);
            bool shouldOpenAndClose = command.IsConnectionNotOpened();

            try
            {
                if (shouldOpenAndClose)
                {
                    command.Connection.Open();
                }

                if (!ExecutionLog.IsLogEnabled)
                {
                    return Cast<T>(command.ExecuteScalar());
                }
                else
                {
                    result = Cast<T>(command.ExecuteScalar());
                    return result;
                }
            }
            catch (SqlException e) when (e.Number == 16562)
            {
                ThrowExceptionWithCallerMethodName("You have a problem with your database. External table is not accessible because location does not exist or it is used by another process.", e, 1);
                throw;
            }
            catch (Exception exception)
            {
                ThrowExceptionWithCallerMethodName("Executing scalar SQL command exception.", exception);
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
                        QueryType.ExecuteReader,
                        ExecutionLog.GetParametersInfo(command, $"Result: {(result != null ? result.ToString() : "NULL")}").ToArray());
                }
            }
        }

        /// <summary>
        /// The token reaches only OpenAsync and ExecuteScalarAsync; an OperationCanceledException
        /// is caught by the general handler and wrapped like any failure.
        /// </summary>
        public static async Task<T> ExecuteScalarManagedAsync<T>(this DbCommand command, CancellationToken cancellationToken)
        {
            Stopwatch stopwatch = ExecutionLog.StartStopwatch();
            ConnectionState initialConnectionState = command.Connection.State;
            T result = default(T);
            bool shouldOpenAndClose = command.IsConnectionNotOpened();

            try
            {
                if (shouldOpenAndClose)
                {
                    await command.Connection.OpenAsync(cancellationToken);
                }

                if (!ExecutionLog.IsLogEnabled)
                {
                    return Cast<T>(await command.ExecuteScalarAsync(cancellationToken));
                }
                else
                {
                    result = Cast<T>(await command.ExecuteScalarAsync(cancellationToken));
                    return result;
                }
            }
            catch (SqlException e) when (e.Number == 16562)
            {
                ThrowExceptionWithCallerMethodName("You have a problem with your database. External table is not accessible because location does not exist or it is used by another process.", e, 1);
                throw;
            }
            catch (Exception exception)
            {
                ThrowExceptionWithCallerMethodName("Executing scalar SQL command exception.", exception);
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
                        QueryType.ExecuteReader,
                        ExecutionLog.GetParametersInfo(command, $"Result: {(result != null ? result.ToString() : "NULL")}").ToArray());
                }
            }
        }

        /// <summary>
        /// Adds the parameter through the object overload of AddParameter, so the DbType choices
        /// made there for string, char and int? do not apply.
        /// </summary>
        public static int ExecuteNonQueryManaged<A1>(this DbCommand command, string param1Name, A1 param1Value)
        {
            command.AddParameter(param1Name, param1Value);

            return ExecuteNonQueryManagedPrivate(command);
        }

        /// <summary>
        /// The commands run one after another during this call, not lazily, and each opens and
        /// closes its own connection if needed. If one throws, the earlier commands have still run,
        /// but their counts are lost with the exception.
        /// </summary>
        public static IEnumerable<int> ExecuteNonQueryManaged(this IEnumerable<DbCommand> commands)
        {
            var results = new List<int>();

            foreach (var command in commands)
            {
                results.Add(ExecuteNonQueryManagedPrivate(command));
            }

            return results;
        }

        public static int ExecuteNonQueryManaged(this DbCommand command)
        {
            return ExecuteNonQueryManagedPrivate(command);
        }

        public static async Task<int> ExecuteNonQueryManagedAsync(this DbCommand command, CancellationToken cancellationToken)
        {
            return await ExecuteNonQueryManagedPrivateAsync(command, cancellationToken);
        }

        /// <summary>
        /// Buffers the whole result only to count rows: three rows give true and an empty result
        /// gives false; a single row holding only DBNull still gives true.
        /// </summary>
        public static bool ExecuteForIfExistsManaged(this DbCommand command)
        {
            DataTable table = ExecutePrivate(command);

            return table.Rows.Count > 0;
        }

        /// <summary>
        /// Null and DBNull both map to default(T) before any type check, so
        /// Cast&lt;int&gt;(DBNull.Value) is 0 and Cast&lt;string&gt;(null) is null.
        /// </summary>
        public static T Cast<T>(this object value)
        {
            if (value == null || value is DBNull)
            {
                return default(T);
            }

            // int? shares the int branch: the boxed int from Convert.ToInt32 unboxes into T when T
            // is int?, so Cast<int?>("42") gives 42.
            if (typeof(T) == typeof(int) || typeof(T) == typeof(int?))
            {
                return (T)(object)Convert.ToInt32(value);
            }

            if (typeof(T) == typeof(string))
            {
                return (T)(object)Convert.ToString(value);
            }

            // Only non-nullable DateTime is handled here; DateTime? with a real value falls
            // through to the throw at the end.
            if (typeof(T) == typeof(DateTime))
            {
                return (T)(object)Convert.ToDateTime(value);
            }
            if (typeof(T) == typeof(bool))
            {
                return (T)(object)Convert.ToBoolean(value);
            }
            if (typeof(T) == typeof(bool?))
            {
                return (T)(object)Convert.ToBoolean(value);
            }

            // Any type not listed above ends here, for example long, decimal or Guid, but only for
            // non-null input, since null and DBNull returned earlier.
            throw new NotImplementedException($"Conversion to {typeof(T)} is not implemented.");
        }

        /// <summary>
        /// Throws in every case, so the rethrow that callers place after it is not reached; nesting
        /// adds frames to skip above the method that called this helper.
        /// </summary>
        internal static void ThrowExceptionWithCallerMethodName(string message, Exception exception, int nesting = 0)
        {
            // Frame 0 is this helper and frame 1 its caller, so nesting 0 reads frame 2, the
            // caller of the method that failed; each extra nesting step goes one frame higher.
            var method = new StackFrame(2 + nesting).GetMethod();
            // Message layout: the given text, a newline, then "Caller method name:
            // Namespace.Type.Method." directly followed by the original exception's full ToString,
            // which also stays attached as InnerException.
            throw new Exception($"{message}{Environment.NewLine}Caller method name: {method.ReflectedType.FullName}.{method.Name}.{exception.ToString()}", exception);
        }

        
        #region private

        /// <summary>
        /// Loads the full result into a DataTable and, when logging is on, records its row count
        /// for the log line written in finally.
        /// </summary>
        private static DataTable ExecutePrivate(this DbCommand command)
        {
            Stopwatch stopwatch = ExecutionLog.StartStopwatch();
            ConnectionState initialConnectionState = command.Connection.State;
            int? resultsCount = null;
            bool shouldOpenAndClose = command.IsConnectionNotOpened();

            try
            {
                if (shouldOpenAndClose)
                {
                    command.Connection.Open();
                }

                DataSet dataSet = new DataSet();
                DataTable result = new DataTable();

                dataSet.Tables.Add(result);
                // With the table inside a DataSet whose EnforceConstraints is off, Load does not
                // enforce key or null constraints it picks up from the reader's schema.
                dataSet.EnforceConstraints = false;

                result.Load(command.ExecuteReader());
                
                // The count is taken only for logging; with logging off, the log block below does
                // not run either.
                if (ExecutionLog.IsLogEnabled)
                {
                    resultsCount = result.Rows.Count;
                }
                
                return result;
            }
            catch (Exception exception)
            {
                // Via Execute, StackFrame(3) covers the helper, this method and Execute, then
                // names Execute's caller, for example ExecuteForValues or user code.
                ThrowExceptionWithCallerMethodName("Executing SQL command exception.", exception, 1);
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
                        QueryType.ExecuteReader,
                        ExecutionLog.GetParametersInfo(command, $"Count of results: {(resultsCount.HasValue ? resultsCount.Value.ToString() : "NULL")}").ToArray());
                }
            }
        }

        /// <summary>
        /// Called from the public ExecuteNonQueryManaged overloads, so nesting 1 skips that wrapper
        /// and reports the code that called it.
        /// </summary>
        private static int ExecuteNonQueryManagedPrivate(this DbCommand command)
        {
            Stopwatch stopwatch = ExecutionLog.StartStopwatch();
            ConnectionState initialConnectionState = command.Connection.State;
            int? result = null;
            bool shouldOpenAndClose = command.IsConnectionNotOpened();

            try
            {
                if (shouldOpenAndClose)
                {
                    command.Connection.Open();
                }

                // As in the scalar methods, the count is stored in result only so the finally
                // block can log it.
                if (!ExecutionLog.IsLogEnabled)
                {
                    return command.ExecuteNonQuery();
                }
                else
                {
                    result = command.ExecuteNonQuery();

                    return result.Value;
                }
            }
            catch (Exception exception)
            {
                ThrowExceptionWithCallerMethodName("Executing non query SQL command exception.", exception, 1);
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
                        QueryType.ExecuteReader,
                        ExecutionLog.GetParametersInfo(command, $"Result: {(result.HasValue ? result.Value.ToString() : "NULL")}").ToArray());
                }
            }
        }

        /// <summary>
        /// The token reaches OpenAsync and ExecuteNonQueryAsync; the connection is still closed
        /// synchronously in finally.
        /// </summary>
        private static async Task<int> ExecuteNonQueryManagedPrivateAsync(this DbCommand command, CancellationToken cancellationToken)
        {
            Stopwatch stopwatch = ExecutionLog.StartStopwatch();
            ConnectionState initialConnectionState = command.Connection.State;
            int? result = null;
            bool shouldOpenAndClose = command.IsConnectionNotOpened();

            try
            {
                if (shouldOpenAndClose)
                {
                    await command.Connection.OpenAsync(cancellationToken);
                }

                // Throws OperationCanceledException, which the general handler below wraps like
                // any failure, unlike the reader-based async method, which rethrows cancellation
                // unchanged.
                cancellationToken.ThrowIfCancellationRequested();

                if (!ExecutionLog.IsLogEnabled)
                {
                    return await command.ExecuteNonQueryAsync(cancellationToken);
                }
                else
                {
                    result = await command.ExecuteNonQueryAsync(cancellationToken);

                    return result.Value;
                }
            }
            catch (Exception exception)
            {
                ThrowExceptionWithCallerMethodName("Executing non query SQL command exception.", exception, 1);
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
                        QueryType.ExecuteReader,
                        ExecutionLog.GetParametersInfo(command, $"Result: {(result.HasValue ? result.Value.ToString() : "NULL")}").ToArray());
                }
            }
        }
        #endregion
    }
}
