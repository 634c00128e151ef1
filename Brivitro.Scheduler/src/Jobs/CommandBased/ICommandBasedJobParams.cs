/*
 * Parameters for jobs driven by a command file, carrying its bytes and file name.
 */
namespace Brivitro.Scheduler.Jobs.CommandBased
{
    public interface ICommandBasedJobParams : IParams
    {
        byte[] FileContent { get; }
        string FileName { get; }
    }
}
