/*
 * Records one run of a rule instance. The start time is captured when the object is created, the
 * end time is set later, and TestTime derives the elapsed time from the two.
 */
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using System;
using System.Text;

namespace Brivitro.DataQuality.Models;

public sealed class DataQualityRuleInstanceRun
{
    /// <summary>
    /// Example: a start of 10:00:00.000 and an end of 10:00:01.250 give 1250; the cast truncates
    /// fractions of a millisecond.
    /// </summary>
    public long TestTime => (long)(EndTimeUtc - StartTimeUtc).TotalMilliseconds;
    public DateTime StartTimeUtc { get; } = DateTime.UtcNow;
    public DateTime EndTimeUtc { get; set; } = DateTime.UtcNow;
    public InstanceQueryProcessedData InstanceQueryProcessedData { get; set; }
    public StringBuilder Errors { get; } = new();
    public DataQualityRuleInstanceRunResult? Result { get; set; }
    public long? ExecutionId { get; set; }
}
