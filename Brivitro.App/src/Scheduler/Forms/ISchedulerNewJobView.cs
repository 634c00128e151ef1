/*
 * Editor for creating or editing one scheduler job. Setup takes the schedule subview, the
 * candidate databases, the allowed job types and the job parameters, and SetupDatabases takes a
 * database list on its own. The view exposes the raw job data, the parameters, an editing flag and
 * a modified flag. It raises events for field changes and for save and close, whose Func<bool>
 * results go back to the view, and shows per-control errors, ErrorLevel.Error unless told
 * otherwise.
 */
using System;
using System.Collections.Generic;
using Brivitro.Model.Data.Scheduler;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Models;
using Brivitro.Scheduler.Jobs;
using Brivitro.Shared.Tools.Utils;
using Brivitro.App.Scheduler.Controls;

namespace Brivitro.App.Scheduler.Forms
{
    public interface ISchedulerNewJobView : Brivitro.App.Common.IBaseView
    {
        event Action FilePathChanged;
        event Func<bool> SaveEvent;
        event Func<bool> OnClose;
        event Action SchedulingDataChanged;
        event Action TaskTypeChanged;
        event Action DatabaseChanged;
        event Action DataSourceConnectionConfigurationRequested;
        bool AnythingModified { get; set; }
        SchedulerJobRawData SchedulerJobRawData { get; set; }
        IJobParameters JobParameters { get; }
        bool IsEditing { get; }
        void Setup(ITaskScheduleView taskScheduleView, IEnumerable<SchedulerDatabaseModel> databases, IEnumerable<JobType> allowedJobTypes, IJobParameters jobParameters);
        void SetupDatabases(IList<SchedulerDatabaseModel> databases);
        void SetTitle(string title);
        void SetError(string controlName, string message, ErrorLevel errorLevel = ErrorLevel.Error);
    }
}
