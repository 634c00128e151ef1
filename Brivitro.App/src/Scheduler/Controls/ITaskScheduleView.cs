/*
 * Schedule editor that returns raw repeatability data, raises SchedulingDataChanged, shows
 * per-control errors and displays a next-occurrences description.
 */
using Brivitro.Scheduler.Models;
using System;

namespace Brivitro.App.Scheduler.Controls
{
    public interface ITaskScheduleView : Brivitro.App.Common.IBaseView
    {
        event Action SchedulingDataChanged;
        SchedulerJobRepeatabilityRawData GetRepeatabilityRawData();
        void SetError(string control, string message);
        void ClearErrors();
        void SetNextOccurrencesDescription(string schedulingDetails);
    }
}
