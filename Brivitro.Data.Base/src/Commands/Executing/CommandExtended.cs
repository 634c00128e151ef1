/*
 * Pairs a cancellation contract with an abstract base that adds a public, settable IsCancelled
 * flag starting at false.
 */
namespace Brivitro.Data.Base.Commands.Executing
{
    public interface ICommandExtended
    {
        void Cancel();
    }

    public abstract class CommandExtended : ICommandExtended
    {
        public bool IsCancelled { get; set; } = false;
        public abstract void Cancel();
    }
}
