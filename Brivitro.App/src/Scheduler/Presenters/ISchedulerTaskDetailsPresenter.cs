/*
 * Disposable presenter contract for ISchedulerTaskDetailsView; the database type argument is
 * nullable, so callers may pass parameters without a known database type.
 */
using System;
using Brivitro.App.Presenters;
using Brivitro.App.Scheduler.Controls;
using Brivitro.Scheduler.Jobs;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Scheduler.Presenters;

public interface ISchedulerTaskDetailsPresenter
    : IBasePresenter<ISchedulerTaskDetailsView>, IDisposable
{
    bool ShowFocusedTaskDetails(IParams parameters, SharedDatabaseTypeEnum.DatabaseType? databaseType);
}
