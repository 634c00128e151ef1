/*
 * Builds the command-line file for one scheduled job type by calling the matching command builder,
 * which writes the file into the system temp directory. The path comes back through the file path
 * provider. The file's name and bytes are kept on this instance, and the temp file is then
 * deleted. FileName and CommandLineFileContent therefore hold the values from the last successful
 * call and stay unset until one succeeds.
 */
#nullable enable
using Brivitro.App.Core.Tools.Exceptions;
using Brivitro.App.Core.Tools.FilePathProvider;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Tools.CommandLine.DataQualityCommand;
using Brivitro.App.Tools.CommandLine.ImportCommand;
using Brivitro.App.Tools.CommandLine.RefreshLookupsCommand;
using Brivitro.App.Tools.CommandLine.RefreshProfilingCommand;
using Brivitro.App.Tools.CommandLine.TestConnectionCommand;
using Brivitro.Import.Interfaces.Synchronize;
using Brivitro.Scheduler;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs;
using Brivitro.Scheduler.Models;

namespace Brivitro.App.Scheduler.Services;

public class SchedulerCommandLineFileGenerator : ISchedulerCommandLineFileGenerator
{
    private readonly IUnitOfWork unitOfWork;

    public SchedulerCommandLineFileGenerator(IUnitOfWork unitOfWork) =>
        this.unitOfWork = unitOfWork;

    public string FileName { get; set; } = null!;
    public byte[] CommandLineFileContent { get; private set; } = null!;

    /// <summary>
    /// Returns false for job types with no case below, or when the builder returns false, or when
    /// no file exists at the provider's path. In those cases neither property is changed.
    /// </summary>
    public bool CreateCommandLineFile(IDatabaseRow connectedDatabaseRow, JobType jobType,
        IJobParameters? jobParameters = null)
    {
        var handler = new NoHandlingHandler();
        var commandCreatedForScheduler = false;
        // Fixing the provider to the temp directory makes every builder write there, and the path
        // it records is read back after the switch.
        var fileProvider = new FixedFilePathProvider(Path.GetTempPath());

        switch (jobType)
        {
            case JobType.RefreshDataProfiling:
                commandCreatedForScheduler =
                    RefreshProfilingCommandBuilder.CreateRefreshProfilingCommandLineFileForScheduler(
                    connectedDatabaseRow, handler, fileProvider, SchedulerConfigurator.SchedulerLogDirPath);
                break;
            case JobType.ImportConnector:
                commandCreatedForScheduler = ImportCommandBuilder.CreateImportCommandLineFileForScheduler(
                    connectedDatabaseRow, unitOfWork, handler, fileProvider, SchedulerConfigurator.SchedulerLogDirPath);
                break;
            case JobType.RefreshLookupsByDatabaseId:
                commandCreatedForScheduler =
                    RefreshLookupsCommandBuilder.CreateRefreshLookupsCommandLineFileForScheduler(connectedDatabaseRow,
                        handler, fileProvider, SchedulerConfigurator.SchedulerLogDirPath);
                break;
            case JobType.TestConnection:
                commandCreatedForScheduler = TestConnectionCommandBuilder.CreateTestConnectionCommandLineFile(
                    connectedDatabaseRow,
                    handler, fileProvider, SchedulerConfigurator.SchedulerLogDirPath);
                break;
            // Only the data quality builder receives the optional job parameters, and the other
            // job types do not pass them on.
            case JobType.DataQuality:
                commandCreatedForScheduler =
                    DataQualityCommandBuilder.CreateDataQualityCommandLineFileForScheduler(connectedDatabaseRow,
                        handler, fileProvider, SchedulerConfigurator.SchedulerLogDirPath,
                        jobParameters: jobParameters);
                break;
        }

        var commandFilePath = fileProvider.Result;

        // Success requires both a true return and a file at the recorded path, because reading a
        // missing file would throw.
        if (commandCreatedForScheduler && File.Exists(commandFilePath))
        {
            FileName = Path.GetFileName(commandFilePath);
            CommandLineFileContent = File.ReadAllBytes(commandFilePath);
            // The bytes are already in memory, so the temp file is removed and command files do
            // not collect in the temp directory.
            File.Delete(commandFilePath);
            return true;
        }

        return false;
    }
}
