/*
 * Immutable parameters for a data profiling refresh: a database id, file bytes and a file name,
 * tagged with a fixed JobType.
 */
#nullable enable
using System.Diagnostics.CodeAnalysis;
using Brivitro.Scheduler.Enums;

namespace Brivitro.Scheduler.Jobs.CommandBased.RefreshDataProfiling;

[ExcludeFromCodeCoverage]
public record RefreshDataProfilingJobParams (
	int DatabaseId,
	byte[] FileContent,
	string FileName
) : IDatabaseTaskParams
{
	public JobType JobType => JobType.RefreshDataProfiling;
}
