/*
 * Carries a file's raw bytes and its name as job parameters.
 */
namespace Brivitro.Scheduler.Models
{
    public class SchedulerCommandLineBasedJobParameters
    {
        public byte[] FileContent { get; set; }
        public string FileName { get; set; }
    }
}
