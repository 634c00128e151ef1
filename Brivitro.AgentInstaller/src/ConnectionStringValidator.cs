/*
 * Checks a connection string by parsing it and actually opening and closing a SQL Server
 * connection. Any exception, whether from a malformed string, an unreachable server or rejected
 * credentials, yields Invalid with the exception message. Integrated security yields WindowsAuth,
 * and that check runs under the installer user's own Windows identity.
 */
using Microsoft.Data.SqlClient;

namespace Brivitro.AgentInstaller;

public class ConnectionStringValidator
{
    public ConnectionStringValidationResult IsValid(string connectionString)
    {
        try
        {
            var settings = new SqlConnectionStringBuilder(connectionString);
            using (var connection = new SqlConnection(connectionString))
            {
                connection.Open();
                connection.Close();
            }

            if (settings.IntegratedSecurity)
            {
                return new ConnectionStringValidationResult(ConnectionStringValidationResultEnum.WindowsAuth, "");
            }

            return new ConnectionStringValidationResult(ConnectionStringValidationResultEnum.Valid, "");
        }
        catch (System.Exception ex)
        {
            return new ConnectionStringValidationResult(ConnectionStringValidationResultEnum.Invalid, ex.Message);
        }
    }
}
