/*
 * Parameters for refreshing one database's lookups; JobType never varies, so it is computed on
 * each read rather than stored or passed in.
 */
#nullable enable
using System.Diagnostics.CodeAnalysis;
using Brivitro.Scheduler.Enums;

namespace Brivitro.Scheduler.Jobs.CommandBased.RefreshLookupsByDatabaseId;

[ExcludeFromCodeCoverage]
public record RefreshLookupsByDatabaseIdJobParams (
	int DatabaseId,
	byte[] FileContent,
	string FileName
) : IDatabaseTaskParams
{
	public JobType JobType => JobType.RefreshLookupsByDatabaseId;
}
