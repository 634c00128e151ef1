/*
 * Turns an import progress step into the tracking event reported for it. The started flag chooses
 * between the step's Started and Completed events, and isUpdate chooses the Synchronization event
 * over the Import one. A null step, or a step value with no case, gives null so that nothing is
 * tracked.
 */
using Brivitro.Import.Interfaces;
using Brivitro.Tracking.Enums;

namespace Brivitro.App.Helpers.Enums
{
    public static class ImportTaskToTrackingConverter
    {
        /// <summary>
        /// Both branches list the same seven steps. For example, RelationsTask with started false
        /// and isUpdate true gives SynchronizationRelationsCompleted, and the same call with
        /// isUpdate false gives ImportRelationsCompleted.
        /// </summary>
        public static TrackingEventEnum? TaskToTrackingEvent(ImportProgressTaskEnum.ImportProgressTask? task, bool started, bool isUpdate)
        {
            // The started flag alone decides between the Started and the Completed events;
            // isUpdate only picks the prefix.
            if (started)
            {
                if (task.HasValue)
                {
                    switch (task.Value)
                    {
                        // ConnectingTask maps to the overall ImportStarted or
                        // SynchronizationStarted event rather than to a stage-specific one.
                        case ImportProgressTaskEnum.ImportProgressTask.ConnectingTask:
                            return isUpdate ? TrackingEventEnum.SynchronizationStarted : TrackingEventEnum.ImportStarted;
                        case ImportProgressTaskEnum.ImportProgressTask.BasicDataTask:
                            return isUpdate ? TrackingEventEnum.SynchronizationBasicDataStarted : TrackingEventEnum.ImportBasicDataStarted;
                        case ImportProgressTaskEnum.ImportProgressTask.ColumnsTask:
                            return isUpdate ? TrackingEventEnum.SynchronizationColumnsStarted : TrackingEventEnum.ImportColumnsStarted;
                        case ImportProgressTaskEnum.ImportProgressTask.RelationsTask:
                            return isUpdate ? TrackingEventEnum.SynchronizationRelationsStarted : TrackingEventEnum.ImportRelationsStarted;
                        case ImportProgressTaskEnum.ImportProgressTask.IndexesTask:
                            return isUpdate ? TrackingEventEnum.SynchronizationIndexesStarted : TrackingEventEnum.ImportIndexesStarted;
                        case ImportProgressTaskEnum.ImportProgressTask.RoutinesTask:
                            return isUpdate ? TrackingEventEnum.SynchronizationRoutinesStarted : TrackingEventEnum.ImportRoutinesStarted;
                        case ImportProgressTaskEnum.ImportProgressTask.DataFlowTask:
                            return isUpdate ? TrackingEventEnum.SynchronizationDataflowStarted : TrackingEventEnum.ImportDataflowStarted;
                        default:
                            break;
                    }
                }
                // Reached for a null task and for any enum value without a case above, so callers
                // must be ready for null.
                return null;
            }
            else
            {
                if (task.HasValue)
                {
                    switch (task.Value)
                    {
                        // On completion, ConnectingTask again maps to the overall event, mirroring
                        // its Started mapping.
                        case ImportProgressTaskEnum.ImportProgressTask.ConnectingTask:
                            return isUpdate ? TrackingEventEnum.SynchronizationCompleted : TrackingEventEnum.ImportCompleted;
                        case ImportProgressTaskEnum.ImportProgressTask.BasicDataTask:
                            return isUpdate ? TrackingEventEnum.SynchronizationBasicDataCompleted : TrackingEventEnum.ImportBasicDataCompleted;
                        case ImportProgressTaskEnum.ImportProgressTask.ColumnsTask:
                            return isUpdate ? TrackingEventEnum.SynchronizationColumnsCompleted : TrackingEventEnum.ImportColumnsCompleted;
                        case ImportProgressTaskEnum.ImportProgressTask.RelationsTask:
                            return isUpdate ? TrackingEventEnum.SynchronizationRelationsCompleted : TrackingEventEnum.ImportRelationsCompleted;
                        case ImportProgressTaskEnum.ImportProgressTask.IndexesTask:
                            return isUpdate ? TrackingEventEnum.SynchronizationIndexesCompleted : TrackingEventEnum.ImportIndexesCompleted;
                        case ImportProgressTaskEnum.ImportProgressTask.RoutinesTask:
                            return isUpdate ? TrackingEventEnum.SynchronizationRoutinesCompleted : TrackingEventEnum.ImportRoutinesCompleted;
                        case ImportProgressTaskEnum.ImportProgressTask.DataFlowTask:
                            return isUpdate ? TrackingEventEnum.SynchronizationDataflowCompleted : TrackingEventEnum.ImportDataflowCompleted;
                        default:
                            break;
                    }
                }
                // Same null result as the started branch for a missing or unlisted step.
                return null;
            }
        }
    }
}
