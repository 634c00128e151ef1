/*
 * Combines two child presenters, connection details and task details, into one task panel. The
 * constructor gets both from the presenter provider and hands their views to this view. Showing a
 * focused task fills both children and sets the details tab's visibility from the task-details
 * result.
 */
using Brivitro.App.Forms.Tools;
using Brivitro.App.Presenters;
using Brivitro.App.Scheduler.Controls;
using Brivitro.App.Scheduler.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Scheduler.Presenters;

public sealed class SchedulerTaskPresenter : BasePresenter<ISchedulerTaskView>, ISchedulerTaskPresenter
{
    private readonly ISchedulerConnectionDetailsPresenter schedulerConnectionDetailsPresenter;
    private readonly ISchedulerTaskDetailsPresenter schedulerTaskDetailsPresenter;
    
    /// <summary>
    /// The children are obtained and the view is bound before View.SetParameters runs, since that
    /// call needs both child views.
    /// </summary>
    public SchedulerTaskPresenter(ISchedulerTaskView schedulerTaskView, IPresenterProvider presenterProvider)
    {
        schedulerConnectionDetailsPresenter = presenterProvider.GetPresenter<ISchedulerConnectionDetailsPresenter, ISchedulerConnectionDetailsView>().Value;
        schedulerTaskDetailsPresenter = presenterProvider.GetPresenter<ISchedulerTaskDetailsPresenter, ISchedulerTaskDetailsView>().Value;
        BindView(schedulerTaskView);
        View.SetParameters(schedulerConnectionDetailsPresenter.GetView(), schedulerTaskDetailsPresenter.GetView());
    }

    /// <summary>
    /// Only the connection details are hidden; the task details tab keeps its current state.
    /// </summary>
    public void HideDetails()
    {
        schedulerConnectionDetailsPresenter.HideDetails();
    }

    public bool ShowFocusedTaskDetails(SchedulerTaskRow focusedTask)
    {
        // A null task or a task without parameters returns false before either child is updated.
        if (focusedTask?.Parameters == null)
        {
            return false;
        }

        schedulerConnectionDetailsPresenter.ShowTaskDetails(focusedTask);
        // The tab is visible only when the task-details presenter found import or Data Quality
        // details to show.
        View.SetDetailsTabVisibility(schedulerTaskDetailsPresenter.ShowFocusedTaskDetails(focusedTask.Parameters, SharedDatabaseTypeEnum.StringToType(focusedTask.DocumentationType)));
        return true;
    }

    protected override void BindEvents()
    {
    }
}
