/*
 * Runs a DbCommandExtended's inner command on a task started by Task.Factory.StartNew and reads
 * each row into a new T initialized from the reader. Failures are wrapped and rethrown unless the
 * wrapper reports it was cancelled, in which case they are swallowed. A cancelled command always
 * returns an empty list, discarding any rows already read.
 */
using Brivitro.Data.Sql.Base.Commands.Executing;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;

namespace Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader
{
    public static class DbCommandExtendedExecuteExtensions
    {
        public static Task<List<T>> ExecuteForObjects<T>(this DbCommandExtended command)
            where T : IInitializable, new()
        {
            // An exception thrown inside this lambda faults the returned task instead of reaching
            // the caller on the calling thread.
            return Task.Factory.StartNew(() =>
            {
                var results = new List<T>();

                // The opening decision is taken inside the task, and the finally below closes the
                // connection only when it was opened here.
                bool shouldOpenAndClose = Support.Extensions.DbCommandExecuteExtensions.IsConnectionNotOpened(command.Command);

                try
                {
                    if (shouldOpenAndClose)
                    {
                        command.Command.Connection.Open();
                    }

                    using (DbDataReader reader = command.Command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            T result = new T();

                            result.Initialize(reader);

                            results.Add(result);
                        }
                    }
                }
                catch (Exception exception)
                {
                    // nesting is lowered by one because this method won't be called without next level method
                    // and we need to print out method that actually executed command without this level
                    if (!command.IsCancelled)
                    {
                        Support.Extensions.DbCommandExecuteExtensions.ThrowExceptionWithCallerMethodName("Loading data exception.", exception, 0);
                    }
                }
                finally
                {
                    if (shouldOpenAndClose)
                    {
                        command.Command.Connection.Close();
                    }
                }

                // This is checked after the connection has been closed, so a cancel that lands
                // mid-read still gives an empty list instead of a partial one.
                if (command.IsCancelled)
                {
                    return new List<T>();
                }

                return results;
            });
        }
    }
}
