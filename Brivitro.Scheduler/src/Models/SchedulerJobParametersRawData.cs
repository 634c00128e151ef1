/*
 * Raw job parameters; the command-line parameters start as a new, non-null instance.
 */
namespace Brivitro.Scheduler.Models;

public record SchedulerJobParametersRawData(
    int? DatabaseId,
    string FilePath
)
{
    public SchedulerCommandLineBasedJobParameters CommandLineBasedJobParameters { get; set; } = new ();
}
