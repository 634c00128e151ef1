/*
 * Contract whose CreateCommandLineFile returns only a boolean, so the produced bytes are read from
 * CommandLineFileContent, alongside a settable FileName.
 */
using Brivitro.Import.Interfaces.Synchronize;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs;

namespace Brivitro.App.Scheduler.Services;

public interface ISchedulerCommandLineFileGenerator
{
    byte[] CommandLineFileContent { get; }
    string FileName { get; set; }

    bool CreateCommandLineFile(IDatabaseRow connectedDatabaseRow, JobType jobType, IJobParameters jobParameters = null);
}
