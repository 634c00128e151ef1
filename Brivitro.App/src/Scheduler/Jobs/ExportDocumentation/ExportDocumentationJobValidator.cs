/*
 * Validates export-documentation job parameters by passing the command file at the given path to
 * the shared command validator, which requires every command to be assignable to ExportBase.
 */
using Brivitro.App.Scheduler.Jobs.ImportConnector;
using Brivitro.App.Tools.CommandLine.Xml;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs;
using Brivitro.Scheduler.Models;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.App.Scheduler.Jobs.ExportDocumentation
{
public class ExportDocumentationJobValidator : IJobParamsValidator
{
    private readonly IJobCommandValidator jobCommandValidator;

    public ExportDocumentationJobValidator(IJobCommandValidator jobCommandValidator)
    {
        this.jobCommandValidator = jobCommandValidator;
    }

    public JobType JobType => JobType.ExportDocumentation;

    public Result Validate(SchedulerJobParametersRawData jobParams)
    {
        // A null parameter set returns an error with an empty key before the file path is
        // dereferenced.
        if (jobParams == null)
            return Result.Error("", "Job parameters are null");

        return jobCommandValidator.Validate<ExportBase>(jobParams.FilePath);
    }
}
}
