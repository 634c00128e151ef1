/*
 * Holds SSAS Tabular settings as XML elements and converts them to a connection string, to an
 * import row and back. The authentication type is stored as text, converted with StringToType
 * wherever it is used and with TypeToString when reading a row. There is no port. The repository
 * cannot be an SSAS Tabular server, so SetConnection(LoginInfo) always throws.
 */
using Brivitro.ConfigurationFileHelperLibrary;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Import.Strategies;
using Brivitro.Import.Tools.CommandLine.Common;
using Brivitro.Shared.Enums;
using System;
using System.Xml.Serialization;
using Brivitro.Import.Enums.Extensions;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// SSAS Tabular connection settings serialized to XML: server, database, authentication type
    /// and login; password handling matches the other connections.
    /// </summary>
    public class SsasTabularConnection : ConnectionBase
    {
        /// <summary>
        /// Serialized only; the row conversions leave it alone.
        /// </summary>
        [XmlElement]
        public override int? Timeout { get; set; }
        [XmlElement]
        public string Host { get; set; }
        [XmlElement]
        public string Database { get; set; }
        /// <summary>
        /// Passed straight to StringToType, without the empty-value default that
        /// SqlServerConnection applies.
        /// </summary>
        [XmlElement]
        public string AuthenticationType { get; set; }
        [XmlElement]
        public string User { get; set; }
        [XmlElement]
        public XmlTextObject Password { get; set; }

        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.SsasTabular;
        }

        /// <summary>
        /// The password is decrypted only when flagged encrypted; a missing one gives an empty
        /// string.
        /// </summary>
        public override string GetConnectionString(bool withPooling, bool encrypt, bool trustServerCertificate)
        {
            var decryptedPassword = string.Empty;
            if (Password != null && Password.Value != null)
            {
                if (Password.IsEncrypted)
                    decryptedPassword = new Settings.Cryptography.SimpleAES().DecryptString(Password.Value);
                else
                    decryptedPassword = Password.Value;
            }
            // Only the server, database, login, password, authentication and pooling reach the
            // helper; there is no port or encrypt flag.
            return Brivitro.Import.SourcesSupports.Helpers.Connections.GetConnectionString(new ConnectionStringParameters()
            {
                ApplicationName = StaticDataStrategy.ApplicationName,
                Database = Database,
                Host = Host,
                Login = User,
                Password = decryptedPassword,
                AuthenticationType = Shared.Enums.AuthenticationType.StringToType(AuthenticationType),
                WithPooling = withPooling
            }, GetConnectionCommandType());
        }

        public override string GetHost()
        {
            return Host;
        }

        public override string GetDatabase()
        {
            return Database;
        }

        /// <summary>
        /// For example, Database "Model" on Host "srv1" gives "Model@srv1".
        /// </summary>
        public override string GetDatabaseFull()
        {
            return Database + "@" + Host;
        }

        /// <summary>
        /// Only the WindowsAuthentication value gives true; any other value, including Windows,
        /// gives false.
        /// </summary>
        public override bool? GetIsWindowsAuthentication()
        {
            return Shared.Enums.AuthenticationType.StringToType(AuthenticationType) == Shared.Enums.AuthenticationType.AuthenticationTypeEnum.WindowsAuthentication;
        }

        public override string GetLogin()
        {
            return User;
        }

        public override string GetPassword()
        {
            return Password?.Value;
        }

        public override void SetConnection(LoginInfo loginInfo)
        {
            throw new NotSupportedException("SSAS Tabular repository is not supported.");
        }

        public override void SetConnection(IImportDatabaseRow databaseRow)
        {
            Host = databaseRow.Host;
            Database = databaseRow.Name;
            // Stored as text and converted back with StringToType in SetDataInDatabaseRow.
            AuthenticationType = Shared.Enums.AuthenticationType.TypeToString(databaseRow.SelectedAuthenticationType);
            User = databaseRow.User;
            // Passwords taken from an import row are always marked as encrypted.
            Password = new XmlTextObject(databaseRow.PasswordEncrypted, true);
            // SetParseSQL receives the row, paired with GetParseSQL when writing back.
            SetParseSQL(databaseRow);
        }

        /// <summary>
        /// Writes the same fields SetConnection(row) reads, with the password going through
        /// SetPassword and the type taken from the command type; always returns true.
        /// </summary>
        public override bool SetDataInDatabaseRow(IImportDatabaseRow databaseRow, IExceptionHandler exceptionHandler)
        {
            databaseRow.Host = Host;
            databaseRow.Name = Database;
            databaseRow.SelectedAuthenticationType = Shared.Enums.AuthenticationType.StringToType(AuthenticationType);
            databaseRow.User = User;
            SetPassword(databaseRow, Password);
            databaseRow.Type = GetConnectionCommandType().AsDatabaseType();
            databaseRow.ParseSQL = GetParseSQL();
            return true;
        }
    }
}
