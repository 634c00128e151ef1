/*
 * Static helpers used by the creation workflow. They build a SqlConnectionStringBuilder from
 * repository connection data and read facts back from a connection string.
 */
using System.Security.Principal;
using Brivitro.Repository.RepositoryAccess;
using Microsoft.Data.SqlClient;

namespace Brivitro.Repository.Services;

public static class ConnectionStringHelpers
{
    /// <summary>
    /// A connection string counts as configured only once it names a database; one that names just
    /// a server returns false.
    /// </summary>
    public static bool IsConfigured(string connectionString)
    {
        SqlConnectionStringBuilder connection = new SqlConnectionStringBuilder(connectionString);

        return !string.IsNullOrEmpty(connection.InitialCatalog);
    }

    /// <summary>
    /// The result is wrapped in single quotes for use in messages. With integrated security it is
    /// the current Windows account name, otherwise the login from the connection.
    /// </summary>
    public static string GetUsername(SqlConnectionStringBuilder connection)
    {
        return connection.IntegratedSecurity 
            ? "'" + WindowsIdentity.GetCurrent().Name + "'" 
            : "'" + connection.UserID + "'";
    }
    
    public static SqlConnectionStringBuilder ToConnectionStringBuilder(RepositoryConnection data)
    {
        var connectionStringBuilder = new SqlConnectionStringBuilder();

        // A null port or 1433 leaves the server name alone, while any other port is appended after
        // a comma, e.g. server db01 with port 1444 gives "db01,1444".
        connectionStringBuilder.DataSource = data.Port is null or 1433 
            ? data.ServerName 
            : $"{data.ServerName},{data.Port}";

        connectionStringBuilder.IntegratedSecurity = data.RepositoryConnectionType 
                                                     == RepositoryConnectionTypeEnum.RepositoryConnectionType.WindowsAuthentication;

        SqlConnectionStringBuilder builder = connectionStringBuilder;
        // For every type other than Windows authentication, a null login or password becomes an
        // empty string, and the authentication method is derived from the connection type. No
        // InitialCatalog is set, so the result reaches the server without naming a database.
        if (data.RepositoryConnectionType != RepositoryConnectionTypeEnum.RepositoryConnectionType
                .WindowsAuthentication)
        {
            builder.UserID = data.Login ?? String.Empty;
            builder.Password = data.Password ?? String.Empty;
            builder.Authentication =
                RepositoryConnectionTypeEnum.GetSqlServerAuthenticationMethod(
                    data.RepositoryConnectionType);
        }

        return builder;
    }
}
