/*
 * Adds the authentication type to the row-based connection for SQL Server sources and also lets
 * the repository login fill the settings. GetAuthenticationType parses the authentication text and
 * IsWindowsAuthentication checks it. Both helpers are internal and static, and
 * HiveMetastoreSQLServerConnection reuses them, so the two connections read the setting the same
 * way.
 */
using Brivitro.ConfigurationFileHelperLibrary;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.CommandLine.Common;
using System.Xml.Serialization;
using static Brivitro.Shared.Enums.AuthenticationType;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// SQL Server connection settings serialized to XML: a SQL Server source, or the repository,
    /// reached with SQL Server or Windows authentication.
    /// </summary>
    public class SqlServerConnection : SourceRowConnectionBase
    {
        [XmlElement]
        public string AuthenticationType { get; set; }

        [XmlAnyElement(Name = "AuthenticationTypeComment")]
        public XmlCommentObject AuthenticationTypeComment { get; set; }
            = new XmlCommentObject("The type of authentication (SQL_SERVER_AUTHENTICATION/WINDOWS_AUTHENTICATION)");

        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.SqlServer;
        }

        /// <summary>
        /// The base parameters carry no authentication type, so it is parsed from the text and
        /// added here.
        /// </summary>
        protected override ConnectionStringParameters GetConnectionStringParameters(bool withPooling, bool encrypt, bool trustServerCertificate)
        {
            var parameters = base.GetConnectionStringParameters(withPooling, encrypt, trustServerCertificate);
            parameters.AuthenticationType = GetAuthenticationType(AuthenticationType);
            return parameters;
        }

        /// <summary>
        /// Replaces the base's null with true or false.
        /// </summary>
        public override bool? GetIsWindowsAuthentication()
        {
            return IsWindowsAuthentication(GetAuthenticationType(AuthenticationType));
        }

        /// <summary>
        /// Takes the server, database, login, authentication and timeout of the repository login.
        /// </summary>
        public override void SetConnection(LoginInfo loginInfo)
        {
            // Port, Password and the Param fields are left as they were.
            Host = loginInfo.BrivitroHost;
            Database = loginInfo.BrivitroDatabase;
            User = loginInfo.BrivitroRealLogin;
            AuthenticationType = loginInfo.AuthenticationType;
            Timeout = loginInfo.RepositoryTimeout;
        }

        public override void SetConnection(IImportDatabaseRow databaseRow)
        {
            base.SetConnection(databaseRow);
            // Stored as text so SetDataInDatabaseRow can parse it back.
            AuthenticationType = TypeToString(databaseRow.SelectedAuthenticationType);
        }

        public override bool SetDataInDatabaseRow(IImportDatabaseRow databaseRow, IExceptionHandler exceptionHandler)
        {
            base.SetDataInDatabaseRow(databaseRow, exceptionHandler);
            // Parsed once so SelectedAuthenticationType and WindowsAutentication always agree.
            var authenticationType = GetAuthenticationType(AuthenticationType);
            databaseRow.SelectedAuthenticationType = authenticationType;
            databaseRow.WindowsAutentication = IsWindowsAuthentication(authenticationType);
            return true;
        }

        /// <summary>
        /// A missing or unknown authentication type reads as a SQL Server login.
        /// </summary>
        internal static AuthenticationTypeEnum GetAuthenticationType(string authenticationType)
        {
            return string.IsNullOrEmpty(authenticationType)
                ? AuthenticationTypeEnum.SQLServerAuthentication
                : StringToType(authenticationType);
        }

        /// <summary>
        /// Two enum values mean Windows sign-in, the same two that get integrated security in
        /// SqlServerConnectionsSupport.
        /// </summary>
        internal static bool IsWindowsAuthentication(AuthenticationTypeEnum authenticationType)
        {
            return authenticationType == AuthenticationTypeEnum.WindowsAuthentication
                || authenticationType == AuthenticationTypeEnum.Windows;
        }
    }
}
