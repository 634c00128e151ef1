/*
 * Contract for a generator handing out integer ids one call at a time.
 */
namespace Brivitro.App.StewardHub.Helpers;

public interface INodeIndexGenerator
{
    int NextId();
}
