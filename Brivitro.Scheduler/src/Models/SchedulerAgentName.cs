/*
 * Splits a colon-separated agent name into machine, version, process id and guid, leaving parts
 * null when the name is too short and returning null if parsing throws.
 */
using System.Text.RegularExpressions;

namespace Brivitro.Scheduler.Models;

public record SchedulerAgentName(
    string MachineName,
    string BrivitroVersion,
    string ProcessId,
    string Guid
)
{
    private static readonly Regex versionRegex = new(@"(\d+)\.(\d+)(\.(\d+))?", RegexOptions.IgnoreCase);

    public static SchedulerAgentName Parse(string serverName)
    {
        try
        {
            var serverNameParts = serverName?.Split(':') ?? Array.Empty<string>();

            var machineName = serverNameParts.ElementAtOrDefault(0);
            var versionCandidate1 = serverNameParts.ElementAtOrDefault(1);
            // The version is the first digits.digits(.digits) run in the second part, so
            // "v1.2.3-beta" gives "1.2.3".
            var brivitroVersion = serverNameParts.Length > 1 ? versionRegex.Match(versionCandidate1)?.Value ?? versionRegex.Match(serverNameParts.ElementAtOrDefault(0))?.Value : null;
            // With "host:1.2:42:abc" the process id is "42"; with three parts only the guid, the
            // last part, is set.
            var processId = serverNameParts.Length > 3 ? serverNameParts[2] : null;
            var guid = serverNameParts.Length > 2 ? serverNameParts.ElementAtOrDefault(^1) : null;
            
            return new(machineName, brivitroVersion, processId, guid);
        }
        catch
        {
            return null;
        }
    }
}
