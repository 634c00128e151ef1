/*
 * Maps the XML settings of a Hive metastore stored in SQL Server to a connection string, to and
 * from an import database row, and from a repository login. The authentication type is kept as
 * text and turned into the enum by SqlServerConnection.GetAuthenticationType, where an empty value
 * means SQL Server authentication. TypeToString does the reverse when reading a row. The
 * connection string is built from the decrypted password and the HiveMetastoreSQLServer command
 * type, with the pooling, encrypt and certificate flags passed through.
 */
using Brivitro.ConfigurationFileHelperLibrary;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Enums.Extensions;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Import.Strategies;
using Brivitro.Import.Tools.CommandLine.Common;
using Brivitro.Settings.Cryptography;
using System.Xml.Serialization;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// XML settings for a Hive metastore kept in a SQL Server database: reached like any SQL Server
    /// database, with SQL Server or Windows authentication. The Azure SQL variant reuses these
    /// settings and changes only the reported type.
    /// </summary>
    public class HiveMetastoreSQLServerConnection : ConnectionBase
    {
        #region Properties
        /// <summary>
        /// Written by SetConnection(LoginInfo) from the repository timeout; the row conversions
        /// leave it alone.
        /// </summary>
        [XmlElement]
        public override int? Timeout { get; set; }

        [XmlElement]
        public string Host { get; set; }

        [XmlElement]
        public int? Port { get; set; }

        /// <summary>
        /// Free text; an empty value reads as SQL Server authentication.
        /// </summary>
        [XmlElement]
        public string AuthenticationType { get; set; }

        /// <summary>
        /// Its default text lists the authentication values next to the element for whoever edits
        /// the XML.
        /// </summary>
        [XmlAnyElement(Name = "AuthenticationTypeComment")]
        public XmlCommentObject AuthenticationTypeComment { get; set; }
            = new XmlCommentObject("The type of authentication (SQL_SERVER_AUTHENTICATION/WINDOWS_AUTHENTICATION)");

        [XmlElement]
        public string User { get; set; }

        [XmlElement]
        public XmlTextObject Password { get; set; }

        [XmlElement]
        public string Database { get; set; }

        #endregion

        #region Methods
        public override DatabaseType GetConnectionCommandType() => DatabaseType.HiveMetastoreSQLServer;

        public override string GetConnectionString(bool withPooling, bool encrypt, bool trustServerCertificate)
        {
            // A null password or value gives an empty password. Only values flagged encrypted are
            // decrypted.
            string decryptedPassword = string.Empty;
            if (this.Password != null && this.Password.Value != null)
            {
                if (this.Password.IsEncrypted)
                {
                    decryptedPassword = new SimpleAES().DecryptString(this.Password.Value);
                }
                else
                {
                    decryptedPassword = this.Password.Value;
                }
            }

            // Unlike the Cassandra and SSAS Tabular connections, the encrypt and trust-certificate
            // flags are forwarded here along with the port and the parsed authentication type.
            return SourcesSupports.Helpers.Connections.GetConnectionString(
                new ConnectionStringParameters
                {
                    ApplicationName = StaticDataStrategy.ApplicationName,
                    Database = this.Database,
                    Host = this.Host,
                    Login = this.User,
                    Password = decryptedPassword,
                    AuthenticationType = SqlServerConnection.GetAuthenticationType(this.AuthenticationType),
                    Port = this.Port,
                    WithPooling = withPooling,
                    Encrypt = encrypt,
                    TrustServerCertificate = trustServerCertificate
                }, this.GetConnectionCommandType());
        }

        public override string GetHost() => this.Host;

        public override string GetDatabase() => this.Database;

        /// <summary>
        /// For example, Database "metastore" on Host "db01" gives "metastore@db01".
        /// </summary>
        public override string GetDatabaseFull() => $"{this.Database}@{this.Host}";

        /// <summary>
        /// True for either Windows value; an empty authentication type parses as SQL Server
        /// authentication and so gives false, never null.
        /// </summary>
        public override bool? GetIsWindowsAuthentication() => SqlServerConnection.IsWindowsAuthentication(SqlServerConnection.GetAuthenticationType(this.AuthenticationType));

        public override string GetLogin() => this.User;

        /// <summary>
        /// Returns the stored text, which may still be encrypted.
        /// </summary>
        public override string GetPassword() => this.Password?.Value;

        /// <summary>
        /// Takes the server, database, login and authentication of the repository login.
        /// </summary>
        public override void SetConnection(LoginInfo loginInfo)
        {
            // Port and Password are not set here, so whatever values they already hold stay.
            this.Host = loginInfo.BrivitroHost;
            this.Database = loginInfo.BrivitroDatabase;
            this.User = loginInfo.BrivitroRealLogin;
            this.AuthenticationType = loginInfo.AuthenticationType;
            this.Timeout = loginInfo.RepositoryTimeout;
        }

        public override void SetConnection(IImportDatabaseRow databaseRow)
        {
            this.Host = databaseRow.Host;
            this.Port = databaseRow.Port;
            // The enum is stored as text so it round-trips through GetAuthenticationType in
            // SetDataInDatabaseRow.
            this.AuthenticationType = Shared.Enums.AuthenticationType.TypeToString(databaseRow.SelectedAuthenticationType);
            this.User = databaseRow.User;
            // Row passwords are always held encrypted, so the copy is flagged encrypted.
            this.Password = new XmlTextObject(databaseRow.PasswordEncrypted, isEncrypted: true);
            this.Database = databaseRow.Name;

            // SetParseSQL receives the whole row, matching GetParseSQL on the way back.
            this.SetParseSQL(databaseRow);
        }

        public override bool SetDataInDatabaseRow(IImportDatabaseRow databaseRow, IExceptionHandler exceptionHandler)
        {
            // Parsed once so SelectedAuthenticationType and the WindowsAutentication flag always
            // agree.
            var authenticationType = SqlServerConnection.GetAuthenticationType(this.AuthenticationType);

            databaseRow.Host = this.Host;
            databaseRow.Port = this.Port;
            databaseRow.SelectedAuthenticationType = authenticationType;
            databaseRow.WindowsAutentication = SqlServerConnection.IsWindowsAuthentication(authenticationType);
            databaseRow.User = this.User;
            // The password object goes to the row through SetPassword, as in the other
            // connections.
            this.SetPassword(databaseRow, this.Password);
            databaseRow.Name = this.Database;
            // The row type comes from the HiveMetastoreSQLServer command type through
            // AsDatabaseType.
            databaseRow.Type = this.GetConnectionCommandType().AsDatabaseType();
            databaseRow.ParseSQL = this.GetParseSQL();

            // Always true.
            return true;
        }

        #endregion
    }
}
