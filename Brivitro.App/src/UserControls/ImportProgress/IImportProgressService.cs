/*
 * Tracks import progress per task and per step, each of which maps to a row index. Most update
 * methods return an int row index, while AddProgressSteps and UpdateRowProgress return a tuple of
 * rowNumber and statusChanged.
 */
using Brivitro.Import.Tracking.Models;
using Brivitro.Import.Interfaces;
using Brivitro.Tracking.Models;
using System;

namespace Brivitro.App.UserControls.ImportProgress;

public interface IImportProgressService
{
    (int rowNumber, bool statusChanged) AddProgressSteps(ImportProgressTaskEnum.ImportProgressTask task, Int32 steps);
    /// <summary>
    /// A row index can be looked up from either a step or a task.
    /// </summary>
    Int32 GetRowIndex(ImportProgressStepEnum.ImportProgressStep step);
    Int32 GetRowIndex(ImportProgressTaskEnum.ImportProgressTask task);
    Boolean IsTaskCanceled(ImportProgressTaskEnum.ImportProgressTask task);
    void MarkRowProgressAsComplete(ImportProgressTaskEnum.ImportProgressTask task);
    /// <summary>
    /// Takes automatic lineage, the update id, flags for update, SQL parsing, statistics and
    /// reports usage, and the tracking connection and import parameters.
    /// </summary>
    void SetDataSource(bool importAutomaticLineage, Int32 updateId, Boolean isUpdate, Boolean parseSQL, Boolean canImportRowCountAndStatistics, Boolean canImportReportsUsage, TrackingConnectionParameters trackingConnectionParameters, TrackingImportParameters trackingImportParameters);
    Int32 SetError(ImportProgressTaskEnum.ImportProgressTask task, String message);
    Int32 SetStatusCanceled(ImportProgressTaskEnum.ImportProgressTask task);
    void SetTaskTotalSteps(ImportProgressTaskEnum.ImportProgressTask task, Int32 totalSteps);
    void UpdateProgressWhenImportNotRequired();
    void UpdateProgressWhenImportNotRequiredButImportStatistics();
    void UpdateProgressWhenImportNotRequiredButImportReportsUsage();
    Int32 UpdateRowDetails(ImportProgressTaskEnum.ImportProgressTask task, String details);
    Int32 UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask task, int objectsCount);
    (int rowNumber, bool statusChanged) UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep step, String details);
    void UpdateRowTrackingData(ImportProgressTaskEnum.ImportProgressTask task, TrackingImportProgressSqlParsingStartedParameters trackingParameters);
    void SynchronizationCompleted();
}
