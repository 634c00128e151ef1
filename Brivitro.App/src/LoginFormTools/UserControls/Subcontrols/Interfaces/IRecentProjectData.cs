/*
 * Read-only data for a recent project connection: server, nullable port, database, credentials,
 * whether the password is saved, an optional SQL Server connection mode and an SSH connection.
 */
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools.SSH;

namespace Brivitro.App.LoginFormTools.UserControls.Subcontrols.Interfaces
{
    public interface IRecentProjectData
    {
        /// <summary>
        /// Unlike IConnectionData, the authentication type here is a typed enum rather than a
        /// string.
        /// </summary>
        AuthenticationType.AuthenticationTypeEnum AuthenticationType { get; }
        string Database { get; }
        string Login { get; }
        string Password { get; }
        int? Port { get; }
        bool SavePassword { get; }
        string ServerName { get; }
        SqlServerConnectionModeEnum.SqlServerConnectionMode? SqlServerConnectionMode { get; }
        SSHConnection SSHConnection { get; }
    }
}
