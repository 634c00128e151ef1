/*
 * Read-only connection settings: server, port, database, credentials, authentication type as a
 * string and a SQL Server connection mode, where port and mode are nullable and may be absent.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.App.LoginFormTools.UserControls.Subcontrols.Interfaces
{
    public interface IConnectionData
    {
        string AuthenticationTypeString { get; }
        string Database { get; }
        string Login { get; }
        string Password { get; }
        int? Port { get; }
        string ServerName { get; }
        SqlServerConnectionModeEnum.SqlServerConnectionMode? SqlServerConnectionMode { get; }
    }
}
