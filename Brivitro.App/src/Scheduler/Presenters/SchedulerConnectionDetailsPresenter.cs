/*
 * Shows connection details for a selected scheduled task or execution. It gets them by parsing the
 * command-line file stored with that item back into a database row. Both overloads switch to the
 * double-click info for server tasks, since they use the server-tasks database id. They leave the
 * view unchanged when there is no file to parse. Parsing is done by the injected parser, and its
 * result goes straight to the view.
 */
using Brivitro.App.Scheduler.Controls;
using Brivitro.App.Scheduler.Models;
using Brivitro.App.Scheduler.Services;
using Brivitro.Scheduler.Jobs.CommandBased;
using Brivitro.App.Classes.Synchronize;

namespace Brivitro.App.Scheduler.Presenters
{
    public sealed class SchedulerConnectionDetailsPresenter : 
        Brivitro.App.Presenters.BasePresenter<ISchedulerConnectionDetailsView>,
        ISchedulerConnectionDetailsPresenter
    {
        private readonly IDatabaseRowFromCommandLineFileParser databaseRowFromCommandLineFileParser;

        public SchedulerConnectionDetailsPresenter(
            ISchedulerConnectionDetailsView schedulerConnectionDetailsView, 
            IDatabaseRowFromCommandLineFileParser databaseRowFromCommandLineFileParser)
        {
            this.databaseRowFromCommandLineFileParser = databaseRowFromCommandLineFileParser;
            BindView(schedulerConnectionDetailsView);
        }

        public void HideDetails()
        {
            View.HideTaskDetailsAndShowDoubleClickInfo();
        }

        public void ShowTaskDetails(SchedulerTaskRow task)
        {
            // Server tasks use a reserved database id, so the details panel is hidden and the info
            // text is shown instead.
            if (task.DatabaseId == Consts.SERVER_TASKS_DATABASE_ID)
            {
                HideDetails();
                return;
            }

            // Only command-based job parameters hold a file name and content; other parameter
            // types leave the current display untouched.
            if (task.Parameters is not ICommandBasedJobParams commandBasedJobParams)
                return;

            var parsedDatabaseRow = databaseRowFromCommandLineFileParser.Parse(commandBasedJobParams.FileName,
                commandBasedJobParams.FileContent);

            View.ShowConnectionDetails(parsedDatabaseRow);
        }

        public void ShowTaskDetails(SchedulerExecutionRow execution)
        {
            if (execution.DatabaseId == Consts.SERVER_TASKS_DATABASE_ID)
            {
                HideDetails();
                return;
            }

            // With no file name or content there is nothing to parse, so the view keeps whatever
            // it showed before.
            if (execution.FileContent is null || execution.FileName is null)
                return;

            var parsedDatabaseRow = databaseRowFromCommandLineFileParser.Parse(execution.FileName,
                execution.FileContent);

            View.ShowConnectionDetails(parsedDatabaseRow);
        }

        protected override void BindEvents()
        {
        }
    }
}
