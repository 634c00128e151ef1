namespace Brivitro.Scheduler.Jobs
{
    /// <summary>
    /// Extra parameters a job type takes beyond the database it runs for, e.g. the rule severities
    /// of a data quality job.
    /// </summary>
    public interface IJobParameters
    {
    }
}
