/*
 * Gets and sets a connection timeout as a plain int value.
 */
namespace Brivitro.Import.Tools.SqlCommands
{
    public interface IConnectionTimeoutStrategy
    {
        int GetConnectionTimeout();
        void SetConnectionTimeout(int timeout);
    }
}
