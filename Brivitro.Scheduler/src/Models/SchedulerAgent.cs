/*
 * Wraps a Hangfire server record as a scheduler agent, splitting its name into machine and version
 * and grading its liveness from the last heartbeat. A heartbeat older than five minutes gives
 * PossiblyAborted, older than one minute Inconclusive, otherwise Active. For example, a heartbeat
 * three minutes ago is Inconclusive.
 */
using System;
using System.ComponentModel;
using Brivitro.Scheduler.Enums;
using Hangfire.Storage.Monitoring;

namespace Brivitro.Scheduler.Models;

public class SchedulerAgent
{
    public static readonly TimeSpan inconclusiveThreshold = TimeSpan.FromMinutes(1);
    public static readonly TimeSpan possiblyAbortedThreshold = TimeSpan.FromMinutes(5);
    
    public string MachineName { get; }
    
    public string BrivitroVersion { get; }
    
    [Browsable(false)]
    public Version ParsedVersion { get; }
    
    public DateTime Started { get; }
    
    public DateTime? LastActive { get; }
    
    public AgentStatus Status { get; }

    public SchedulerAgent(ServerDto serverDto)
    {
        ArgumentNullException.ThrowIfNull(serverDto, nameof(serverDto));
        // When the name cannot be parsed, the raw name becomes the machine name and the version is
        // "unknown", which leaves ParsedVersion null.
        var parsedName = SchedulerAgentName.Parse(serverDto.Name);
        MachineName = parsedName?.MachineName ?? serverDto.Name;
        BrivitroVersion = parsedName?.BrivitroVersion ?? "unknown";
        if (Version.TryParse(BrivitroVersion, out var parsedVersion))
        {
            ParsedVersion = parsedVersion;
        }
        
        Started = serverDto.StartedAt.ToLocalTime();
        // With no heartbeat, both checks below are false and the agent counts as Active.
        LastActive = serverDto.Heartbeat?.ToLocalTime();

        var isPossiblyAborting = LastActive.HasValue && LastActive < DateTime.Now.Add(-SchedulerAgent.possiblyAbortedThreshold);
        var isInconclusive = LastActive.HasValue && LastActive < DateTime.Now.Add(-SchedulerAgent.inconclusiveThreshold);
        Status = isPossiblyAborting
            ? AgentStatus.PossiblyAborted
            : isInconclusive
                ? AgentStatus.Inconclusive
                : AgentStatus.Active;
    }
}
