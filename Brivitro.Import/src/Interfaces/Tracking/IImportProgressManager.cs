/*
 * Reports import progress per task: it counts objects, advances steps, and records details, errors
 * and tracking data. Cancellation can be checked per task with IsTaskCancelled or observed through
 * the TaskCanceled event.
 */
using System;
using Brivitro.Import.Tracking.Models;

namespace Brivitro.Import.Interfaces.Tracking;

public interface IImportProgressManager
{
    event EventHandler TaskCanceled;
    void SetError(string message);
    /// <summary>
    /// Counts objects done in the task's row; without a count, one more object.
    /// </summary>
    void UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask task, int objectsCount = 1);
    void UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep step);
    /// <summary>
    /// Three variants for a run where no import is required: one for statistics, one for reports
    /// usage, and one plain.
    /// </summary>
    void UpdateProgressWhenImportNotRequiredAndImportStatistics();
    void UpdateProgressWhenImportNotRequiredAndImportReportsUsage();
    void UpdateProgressWhenImportNotRequired();
    void AddProgressSteps(ImportProgressTaskEnum.ImportProgressTask task, int steps);
    void MarkRowProgressAsComplete(ImportProgressTaskEnum.ImportProgressTask task);
    void UpdateRowDetails(ImportProgressTaskEnum.ImportProgressTask task, string details);
    void SetTaskTotalSteps(ImportProgressTaskEnum.ImportProgressTask task, int totalSteps);
    bool IsTaskCancelled(ImportProgressTaskEnum.ImportProgressTask task);
    void SetStatusCanceled(ImportProgressTaskEnum.ImportProgressTask task);
    /// <summary>
    /// Takes a TrackingImportProgressSqlParsingStartedParameters object for the given task's row.
    /// </summary>
    void UpdateRowTrackingData(ImportProgressTaskEnum.ImportProgressTask task,
        TrackingImportProgressSqlParsingStartedParameters trackingParameters);
}
