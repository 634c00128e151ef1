/*
 * Declares one asynchronous flag-setting call taking only a connection string.
 */
namespace Brivitro.Repository.Services
{
    public interface IRepositoryConfigurationService
    {
        Task SetFlagWebCatalogConnected(string connectionString);
    }   
}
