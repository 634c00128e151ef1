/*
 * Declares one asynchronous yes-or-no check made from a connection string.
 */
namespace Brivitro.Repository.Services
{
    public interface IAzureSqlDatabaseChecker
    {
        Task<bool> IsAzureSqlDatabase(string connectionString);
    }
}
