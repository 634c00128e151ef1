/*
 * Maps a query's rows to objects: the shared Execute extension loads the whole result into a
 * DataTable, then each new T initializes itself from one DataRow.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DataRow;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDataRow
{
    public static class DbCommandExecuteExtensions
    {
        public static List<T> ExecuteForObjects<T>(this DbCommand command)
            where T : IInitializable, new()
        {
            // This call sits outside the try, so query failures arrive already wrapped by the
            // executing helper, and only initialization errors are wrapped here.
            var table = command.Execute();

            var results = new List<T>();

            try
            {
                foreach (DataRow row in table.Rows)
                {
                    T result = new T();

                    result.Initialize(row);

                    results.Add(result);
                }
            }
            catch (Exception exception)
            {
                // With nesting 0 the helper reads StackFrame(2), which names this method's caller;
                // the helper throws in every case.
                Support.Extensions.DbCommandExecuteExtensions.ThrowExceptionWithCallerMethodName("Loading data exception.", exception);
                throw;
            }

            return results;
        }
    }
}
