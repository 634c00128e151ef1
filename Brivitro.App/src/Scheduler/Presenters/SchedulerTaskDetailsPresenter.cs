/*
 * Shows the task-specific settings stored in a command-based task's command file.
 * ShowFocusedTaskDetails parses the file, then fills the view with import options or Data Quality
 * severity, depending on the command found. Its boolean result tells the caller whether there were
 * details to show. The presenter handles no view events.
 */
using Brivitro.App.Presenters;
using Brivitro.App.Scheduler.Controls;
using Brivitro.App.Scheduler.Models;
using Brivitro.App.Scheduler.Services;
using Brivitro.App.Tools.CommandLine.Xml;
using Brivitro.Scheduler;
using Brivitro.Scheduler.Jobs;
using Brivitro.Scheduler.Jobs.CommandBased;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Scheduler.Presenters;

public sealed class SchedulerTaskDetailsPresenter : BasePresenter<ISchedulerTaskDetailsView>, ISchedulerTaskDetailsPresenter
{
    private readonly ICommandFromCommandLineFileParser commandFromCommandLineFileParser;

    public SchedulerTaskDetailsPresenter(ISchedulerTaskDetailsView schedulerTaskDetailsView, ICommandFromCommandLineFileParser commandFromCommandLineFileParser)
    {
        BindView(schedulerTaskDetailsView);
        this.commandFromCommandLineFileParser = commandFromCommandLineFileParser;
    }

    /// <summary>
    /// Returns false for parameters that are not command based and for commands that are neither
    /// import nor Data Quality, so the caller can hide the details area.
    /// </summary>
    public bool ShowFocusedTaskDetails(IParams parameters, SharedDatabaseTypeEnum.DatabaseType? databaseType)
    {
        if (parameters is not ICommandBasedJobParams commandBasedJobParams)
        {
            return false;
        }

        // The file name is passed along with the content, and the result's runtime type decides
        // which view method is used.
        var repositoryDocumentation = commandFromCommandLineFileParser.Parse(commandBasedJobParams.FileName, commandBasedJobParams.FileContent);
        if (repositoryDocumentation is Brivitro.App.Tools.CommandLine.Xml.Import importCommand)
        {
            View.SetImportCommandDetails(
                databaseType,
                importCommand.FullReimport,
                importCommand.ImportAutomaticLineage,
                importCommand.ImportCopyHistory,
                importCommand.SourceDatabaseConnection?.ParseSQL,
                importCommand.ImportBasicStatistics,
                importCommand.ImportReportsUsage
                );
            return true;
        }

        if (repositoryDocumentation is Tools.CommandLine.Xml.DataQuality dataQualityCommand)
        {
            // For a Data Quality command only its severity is shown, next to the database type.
            View.SetDataQualityDetails(databaseType, dataQualityCommand.Severity);
            return true;
        }
        return false;
    }

    protected override void BindEvents()
    {
    }
}
