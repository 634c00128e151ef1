/*
 * Lists the next cron occurrences as formatted lines in a given zone, each followed by the zone
 * label from CronExpressionHumanizer.GetTimeZoneInfo.
 */
using System.Text;
using Cronos;

namespace Brivitro.Scheduler.Services;

public class CronOccurrencesService : ICronOccurrencesService
{
    public string PrintOccurrences(string cronExpression, TimeZoneInfo timeZone, int numberOfOccurrences = 5)
    {
        var occurrences = GetOccurrences(cronExpression, timeZone, numberOfOccurrences);
        var timeZoneInfo = CronExpressionHumanizer.GetTimeZoneInfo(timeZone);
        StringBuilder output = new StringBuilder();
        foreach (var occurrence in occurrences)
        {
            output.AppendLine($"- {occurrence.ToString("dddd, dd MMMM yyyy, HH:mm")}, {timeZoneInfo}");
        }

        return output.ToString();
    }
    
    private List<DateTime> GetOccurrences(string cronExpression, TimeZoneInfo timeZone, int numberOfOccurrences = 5)
    {
        var cron = CronExpression.Parse(cronExpression);
        // The current time in the target zone is relabelled as UTC kind, because Cronos takes UTC
        // input. The occurrences it returns are therefore wall-clock times in that zone.
        var timeNowInTimeZone = TimeZoneInfo.ConvertTime(DateTime.Now, timeZone);
        DateTime? next = DateTime.SpecifyKind(timeNowInTimeZone, DateTimeKind.Utc);
        var occurrences = new List<DateTime>();
        // Stops at the requested count or when the expression has no further occurrence; a count
        // of 0 returns an empty list.
        while (next.HasValue && occurrences.Count < numberOfOccurrences)
        {
            next = cron.GetNextOccurrence(next.Value);
            if (!next.HasValue)
            {
                break;
            }
            
            occurrences.Add(next.Value);
        }

        return occurrences;
    }
}
