/*
 * Abstract base for cancellable commands: subclasses supply Cancel, and IsCancelled is a plain
 * settable flag that nothing here sets.
 */
namespace Brivitro.DataSources.Base.Commands.Executing
{
    public abstract class CommandExtended : ICommandExtended
    {
        public abstract void Cancel();

        public bool IsCancelled { get; set; }
    }
}
