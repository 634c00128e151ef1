/*
 * Carries a database id, file bytes and file name; record equality compares FileContent by array
 * reference, not by its contents.
 */
#nullable enable
using System.Diagnostics.CodeAnalysis;
using Brivitro.Scheduler.Enums;

namespace Brivitro.Scheduler.Jobs.CommandBased.ImportConnector;

[ExcludeFromCodeCoverage]
public record ImportConnectorJobParams (
	int DatabaseId,
	byte[] FileContent,
	string FileName
) : IDatabaseTaskParams
{
	public JobType JobType => JobType.ImportConnector;
}
