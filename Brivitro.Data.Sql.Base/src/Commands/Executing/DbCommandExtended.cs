/*
 * Wraps a DbCommand for the CommandExtended contract and logs whether cancelling succeeded rather
 * than letting a failed cancel throw.
 */
using System.Data.Common;
using System.Diagnostics;
using Brivitro.Data.Base.Commands.Executing;
using Brivitro.Log.Execution;

namespace Brivitro.Data.Sql.Base.Commands.Executing;

public class DbCommandExtended : CommandExtended
{
    public DbCommand Command { get; protected set; }

    public DbCommandExtended(DbCommand command)
    {
        Command = command;
    }

    /// <summary>
    /// IsCancelled is set only after Command.Cancel returns. Each log call gets a new, unstarted
    /// Stopwatch, so no time is measured.
    /// </summary>
    public override void Cancel()
    {
        try
        {
            Command.Cancel();
            IsCancelled = true;
        }
        catch (Exception e)
        {
            ExecutionLog.WriteExecutionLog(new Stopwatch(),
                header: $"Canceling command failed.{Environment.NewLine}{e}");
        }

        if (IsCancelled)
            ExecutionLog.WriteExecutionLog(new Stopwatch(), header: "Command canceled.");
    }
}
