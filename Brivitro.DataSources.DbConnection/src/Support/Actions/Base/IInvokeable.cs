/*
 * Exposes a set of items and the name of the method that handles them.
 */
namespace Brivitro.DataSources.DbConnection.Support.Actions.Base
{
    public interface IInvokeable
    {
        object[] Items { get; }
        string GetMethodName();
    }
}
