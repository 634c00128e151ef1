/*
 * Adapts an ADO.NET DbCommand to the shared CommandExtended cancellation contract and writes each
 * cancel outcome to the execution log.
 */
using System;
using System.Data.Common;
using System.Diagnostics;
using Brivitro.DataSources.Base.Commands.Executing;
using Brivitro.Log.Execution;

namespace Brivitro.DataSources.DbConnection.Commands.Executing
{
    public class DbCommandExtended : CommandExtended
    {
        public DbCommand Command { get; protected set; }

        public DbCommandExtended(DbCommand command)
        {
            Command = command;
        }

        public override void Cancel()
        {
            try
            {
                Command.Cancel();
                // This runs only if Command.Cancel did not throw, so a failed cancel leaves the
                // flag unchanged.
                IsCancelled = true;
            }
            catch (Exception ex)
            {
                // The Stopwatch is new and never started, because no timing is measured here.
                ExecutionLog.WriteExecutionLog(new Stopwatch(), $"Canceling command failed.{Environment.NewLine}{ex}");
            }

            if (IsCancelled)
            {
                ExecutionLog.WriteExecutionLog(new Stopwatch(), "Command canceled.");
            }
        }
    }
}
