/*
 * Describes one source database entry as an import sees it: connection type, credentials, SSL and
 * SSH settings, filters and optional import features. It also has methods to test the connection
 * and to close an SSH tunnel. Many members are settable, so the row can be filled in or changed
 * before a connection attempt.
 */
using System;
using Brivitro.Import.Interfaces.SSH;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.SSL;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools.SSH;
using Brivitro.Import.ImportFilter;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Enums;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Import.Interfaces.Synchronize
{
    public interface IDatabaseRow
    {
        /// <summary>
        /// May be null, so callers must check HasValue before using it.
        /// </summary>
        int? Id { get; set; }
        string DbmsVersion { get; set; }
        ConnectionTypeEnum.ConnectionType ConnectionType { get; set; }
        SharedDatabaseTypeEnum.DatabaseType? Type { get; set; }
        string SSLType { get; set; }
        bool IsCustomConnector { get; set; }
        string CustomConnectorName { get; }
        string Host { get; }
        string Title { get; }
        string DocumentationGuid { get; set; }
        string User { get; set; }
        string Password { get; set; }
        object Connection { get; set; }
        Shared.Enums.AuthenticationType.AuthenticationTypeEnum SelectedAuthenticationType { get; set; }
        GeneralConnectionTypeEnum.GeneralConnectionType GeneralConnectionType { get; set; }
        bool ForceFullReimport { get; set; }
        /// <summary>
        /// These three flags are nullable bools, so a row can leave a feature unset as well as on
        /// or off.
        /// </summary>
        bool? ImportAutomaticLineage { get; set; }
        bool? ImportBasicStatistics { get; set; }
        bool? ImportReportsUsage { get; set; }
        FilterRulesCollection Filter { get; set; }
        SSHConnection SSHConnectionDetails { get; set; }
        ISSHConnectionObject SSHConnectionObject { get; set; }
        /// <summary>
        /// A string form of SSH details, kept next to the typed SSHConnectionDetails property.
        /// </summary>
        string SSHConnectionDetailsJson { get; set; }
        /// <summary>
        /// The sync and async forms both take an IExceptionHandler, and useOnlyRequiredFields
        /// defaults to false; the async form also takes a CancellationToken.
        /// </summary>
        ConnectionResult TryConnection(IExceptionHandler exceptionHandler, bool useOnlyRequiredFields = false);
        Task<ConnectionResult> TryConnectionAsync(IExceptionHandler exceptionHandler, CancellationToken cancellationToken, bool useOnlyRequiredFields = false);
        void CloseSSHConnection();
        bool IsUsingInteractiveAuthentication();
        SSLSettings SSLSettings { get; }
    }
}
