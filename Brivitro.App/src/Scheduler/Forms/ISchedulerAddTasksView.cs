/*
 * Add-tasks form that hosts the chooser, configurator, validator, data-quality and schedule
 * subviews passed to Setup. It hands each step to subscribers through events. The validation and
 * check events return bool, the configurator, validator and data-quality setup events receive a
 * CancellationTokenSource, and SaveRequested returns an int.
 */
using Brivitro.App.Scheduler.Controls;
using System;
using System.Threading;

namespace Brivitro.App.Scheduler.Forms
{
    public interface ISchedulerAddTasksView : Brivitro.App.Common.IBaseView
    {
        event Func<bool> ValidateChooser;
        event Func<bool> ValidateConfigurator;
        event AsyncEventHandlerWithToken SetupConfigurator;
        event Action<CancellationTokenSource> SetupValidator;
        event Action<CancellationTokenSource> SetupDataQualityConfigurator;
        event Func<CancellationTokenSource, bool> ValidateValidation;
        event Func<bool> CheckIfAnyDataQualityTask;
        event Func<bool> ValidateSchedule;
        event Func<int> SaveRequested;

        void Setup(ISchedulerAddTasksChooserView schedulerAddTasksChooserView, ISchedulerAddTasksConfiguratorView schedulerAddTasksConfiguratorView,
                   ISchedulerAddTasksValidatorView schedulerAddTasksValidatorView, ISchedulerAddTasksDataQualityConfiguratorView schedulerAddTasksDataQualityView, ITaskScheduleView taskScheduleView);
    }
}
