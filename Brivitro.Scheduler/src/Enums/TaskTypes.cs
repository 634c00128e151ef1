/*
 * Fixed lists of job types, grouped by where the scheduler allows or needs them. AllowedTypes and
 * AllowedDatabaseTypes hold the same three types, while the command-file list also has
 * RefreshLookupsByDatabaseId and TestConnection.
 */
using System.Collections.Generic;

namespace Brivitro.Scheduler.Enums;

public static class TaskTypes
{
    /// <summary>
    /// The profiling task, left out where profiling is not available.
    /// </summary>
    public static JobType PROFILING_TASK => JobType.RefreshDataProfiling;

    /// <summary>
    /// Each list is built once and the same instance is returned on every read.
    /// </summary>
    public static IEnumerable<JobType> AllowedTypes { get; } =
    [
        JobType.ImportConnector,
        JobType.RefreshDataProfiling,
        JobType.DataQuality
    ];

    public static IEnumerable<JobType> AllowedDatabaseTypes { get; } =
    [
        JobType.ImportConnector,
        JobType.RefreshDataProfiling,
        JobType.DataQuality
    ];

    public static IEnumerable<JobType> DatabaseTypesRequiringCommandLineFileGenerating { get; } =
    [
        JobType.ImportConnector,
        JobType.RefreshDataProfiling,
        JobType.RefreshLookupsByDatabaseId,
        JobType.TestConnection,
        JobType.DataQuality
    ];
}
