/*
 * Renders upcoming occurrences of a cron expression in a time zone as text, five by default.
 */
using System;

namespace Brivitro.Scheduler.Services
{
    public interface ICronOccurrencesService
    {
        string PrintOccurrences(string cronExpression, TimeZoneInfo timeZone, int numberOfOccurrences = 5);
    }
}
