/*
 * Contract for any command that can be asked to cancel itself.
 */
namespace Brivitro.DataSources.Base.Commands.Executing
{
    public interface ICommandExtended
    {
        void Cancel();
    }
}
