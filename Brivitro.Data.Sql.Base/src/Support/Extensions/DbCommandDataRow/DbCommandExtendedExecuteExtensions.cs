/*
 * Runs an extended command on a background task and turns each returned row into a new object
 * initialised from that row. Cancellation makes the task yield null instead of a list, while
 * failures during row mapping are reported with the caller method name.
 */
using Brivitro.Data.Sql.Base.Commands.Executing;
using Brivitro.Model.Data.Interfaces.Initialization.DataRow;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDataRow
{
    public static class DbCommandExtendedExecuteExtensions
    {
        public static Task<List<T>> ExecuteForObjects<T>(this DbCommandExtended command)
            where T : IInitializable, new()
        {
            return Task.Factory.StartNew(() =>
            {
                System.Data.DataTable dataTable = null;
                try
                {
                    // An execution error is swallowed only when the command has been cancelled;
                    // dataTable then stays null and null is returned.
                    dataTable = command.Command.Execute();
                }
                catch (Exception)
                {
                    if (!command.IsCancelled)
                        throw;
                }

                List<T> result = new List<T>();

                if (dataTable == null)
                    return null;

                // A cancel that arrives after execution still discards the rows and returns null;
                // a table with no rows gives an empty list.
                if (command.IsCancelled)
                    return null;

                try
                {
                    foreach (System.Data.DataRow row in dataTable.Rows)
                    {
                        // creating new objects
                        T prepareObject = new T();

                        // set properties using DataRow to have correct typing
                        prepareObject.Initialize(row);

                        result.Add(prepareObject);
                    }
                }
                catch (Exception ex)
                {
                    // The helper gets the message and inner exception, and the rethrow keeps the
                    // original exception if the helper returns.
                    Support.Extensions.DbCommandExecuteExtensions.ThrowExceptionWithCallerMethodName("Loading data exception.", ex, 0);
                    throw;
                }

                return result;
            });
        }
    }
}
