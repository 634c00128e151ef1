/*
 * Declares one settings call taking a connection string, optional path and encryption flag.
 */
namespace Brivitro.Repository.Services
{
    public interface IAppSettingsService
    {
        void ChangeConfigConnectionString(string connectionString, string? appSettingsPath = null, bool isConnectionStringEncrypted = false);
    }
}
