/*
 * Builder for the ExportDocumentation job that stores the database id, the command file bytes and
 * their path as its parameters.
 */
using System.IO;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs;
using Brivitro.Scheduler.Models;

namespace Brivitro.Scheduler.Jobs.CommandBased.ExportDocumentation;

public class ExportDocumentationJobExecutorBuilder : JobExecutorBuilder<ExportDocumentationJobParams>
{
    public override JobType JobType => JobType.ExportDocumentation;

    public override IJobExecutorBuilder WithParameters(SchedulerJobParametersRawData parameters)
    {
        // Unlike the other builders here, it reads the file from disk at FilePath, so any file I/O
        // error is thrown from WithParameters.
        byte[] fileContent = File.ReadAllBytes(parameters.FilePath!);
        this.parameters = new ExportDocumentationJobParams(parameters.DatabaseId!.Value, fileContent, parameters.FilePath!);
        return this;
    }
}
