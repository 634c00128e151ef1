/*
 * Bundles a database id with a file's bytes and name as immutable parameters for a data quality
 * job.
 */
#nullable enable
using System.Diagnostics.CodeAnalysis;
using Brivitro.Scheduler.Enums;

namespace Brivitro.Scheduler.Jobs.CommandBased.DataQuality;

[ExcludeFromCodeCoverage]
public record DataQualityJobParams (
	int DatabaseId,
	byte[] FileContent,
	string FileName
) : IDatabaseTaskParams
{
	public JobType JobType => JobType.DataQuality;
}
