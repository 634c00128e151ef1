/*
 * Connection test job parameters: a database id plus a file's bytes and name.
 */
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs.CommandBased;

namespace Brivitro.Scheduler.Jobs.TestConnection;

/// <summary>
/// Record equality compares FileContent by array reference, not by byte contents.
/// </summary>
public record TestConnectionJobParams(int DatabaseId, byte[] FileContent, string FileName) : IDatabaseTaskParams, ICommandBasedJobParams
{
    public JobType JobType => JobType.TestConnection;
}
