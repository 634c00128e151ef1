/*
 * Checks how ConnectionStringHelpers.ToConnectionStringBuilder turns the server name, port and
 * authentication type of a repository connection into SqlConnectionStringBuilder settings.
 */
using Brivitro.Repository.RepositoryAccess;
using Brivitro.Repository.Services;
using Microsoft.Data.SqlClient;
using Xunit;

namespace Brivitro.Repository.Tests
{
    public class ConnectionStringHelpersTests
    {
        [Fact]
        public void SqlLoginConnectionKeepsNonDefaultPortAndCredentials()
        {
            var builder = ConnectionStringHelpers.ToConnectionStringBuilder(new RepositoryConnection
            {
                ServerName = "db1",
                Port = 1500,
                RepositoryConnectionType = RepositoryConnectionTypeEnum.RepositoryConnectionType.SqlPassword,
                Login = "brivitro",
                Password = "secret"
            });

            // Port 1500, not 1433, is appended after a comma, the SQL Server form of host and
            // port.
            Assert.Equal("db1,1500", builder.DataSource);
            Assert.False(builder.IntegratedSecurity);
            Assert.Equal("brivitro", builder.UserID);
            // A SQL login sets the SqlPassword authentication method explicitly besides the user
            // name.
            Assert.Equal(SqlAuthenticationMethod.SqlPassword, builder.Authentication);
        }

        [Fact]
        public void WindowsAuthenticationOnDefaultPortNamesOnlyTheServer()
        {
            var builder = ConnectionStringHelpers.ToConnectionStringBuilder(new RepositoryConnection
            {
                ServerName = "db1",
                Port = 1433,
                RepositoryConnectionType = RepositoryConnectionTypeEnum.RepositoryConnectionType.WindowsAuthentication,
                Login = "ignored"
            });

            // Port 1433 is left out of the data source, which holds only the server name.
            Assert.Equal("db1", builder.DataSource);
            Assert.True(builder.IntegratedSecurity);
            // With Windows authentication the given login is dropped and UserID stays empty.
            Assert.Equal(string.Empty, builder.UserID);
        }
    }
}
