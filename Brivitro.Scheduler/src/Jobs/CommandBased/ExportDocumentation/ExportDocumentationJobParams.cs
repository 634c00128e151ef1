/*
 * Bundles a database id with a file's bytes and name for a documentation export job; JobType is
 * always ExportDocumentation.
 */
#nullable enable
using System.Diagnostics.CodeAnalysis;
using Brivitro.Scheduler.Enums;

namespace Brivitro.Scheduler.Jobs.CommandBased.ExportDocumentation;

[ExcludeFromCodeCoverage]
public record ExportDocumentationJobParams (
	int DatabaseId,
	byte[] FileContent,
	string FileName
) : ICommandBasedJobParams
{
	public JobType JobType => JobType.ExportDocumentation;
}
