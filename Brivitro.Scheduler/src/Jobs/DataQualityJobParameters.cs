/*
 * Holds the set of severity values for a data quality job, storing the caller's set itself rather
 * than a copy.
 */
using Brivitro.Scheduler.Enums;
using System.Collections.Generic;

namespace Brivitro.Scheduler.Jobs
{
    public class DataQualityJobParameters : IJobParameters
    {
        public DataQualityJobParameters(HashSet<int> severity)
        {
            Severity = severity;
        }

        public HashSet<int> Severity { get; }
    }
}
