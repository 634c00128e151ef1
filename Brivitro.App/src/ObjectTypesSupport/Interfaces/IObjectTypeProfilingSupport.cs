/*
 * Single flag telling whether an object type can be profiled.
 */
namespace Brivitro.App.ObjectTypesSupport.Interfaces
{
    public interface IObjectTypeProfilingSupport
    {
        bool CanBeProfiled { get; }
    }
}
