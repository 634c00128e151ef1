/*
 * Declares three asynchronous boolean checks: two take a SqlConnection, one takes a connection
 * string.
 */
using Microsoft.Data.SqlClient;

namespace Brivitro.Repository.Services
{
    public interface IRepositorySettingsProvider
    {
        Task<bool> IsDboDefaultSchema(SqlConnection db);

        Task<bool> IsDbOwner(SqlConnection db);

        Task<bool> IsIntegratedSecurityOnly(string connectionString);
    }
}
