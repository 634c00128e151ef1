/*
 * Read-only view of connection settings exposing just the connection string.
 */
namespace Brivitro.DataSources.Base.Models
{
    public interface IConnectionData
    {
        string ConnectionString { get; }
    }
}
