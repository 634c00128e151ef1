/*
 * Describes a Vertica connection as XML-serializable settings and converts between those settings,
 * import database rows and connection strings. SetConnection copies host, service name, port,
 * user, database and the row's encrypted password, flagged IsEncrypted. SetDataInDatabaseRow
 * writes these values back to the row. GetConnectionString decrypts the password when it is
 * flagged and always uses SQL authentication.
 */
using Brivitro.ConfigurationFileHelperLibrary;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Helpers;
using Brivitro.Import.Strategies;
using Brivitro.Import.Tools.CommandLine.Common;
using System;
using System.Xml.Serialization;
using Brivitro.Import.Enums;
using Brivitro.Import.Enums.Extensions;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    public class VerticaConnection : ConnectionBase
    {
        [XmlElement]
        public override int? Timeout { get; set; }
        [XmlElement]
        public string Host { get; set; }
        [XmlElement]
        public string ServiceName { get; set; }
        /// <summary>
        /// A null port is passed on unchanged to the connection-string helper and to the row; no
        /// default is applied here.
        /// </summary>
        [XmlElement]
        public int? Port { get; set; }
        [XmlElement]
        public string User { get; set; }
        [XmlElement]
        public XmlTextObject Password { get; set; }
        [XmlElement]
        public string Database { get; set; }

        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.Vertica;
        }

        public override string GetConnectionString(bool withPooling, bool encrypt, bool trustServerCertificate)
        {
            // A missing password object or value becomes an empty string, and unflagged text is
            // used as it is.
            var decryptedPassword = string.Empty;
            if (Password != null && Password.Value != null)
            {
                if (Password.IsEncrypted)
                    decryptedPassword = new Settings.Cryptography.SimpleAES().DecryptString(Password.Value);
                else
                    decryptedPassword = Password.Value;
            }
            // ServiceName is passed as IdentifierName, the same parameter the Tableau connection
            // uses for its token.
            return Brivitro.Import.SourcesSupports.Helpers.Connections.GetConnectionString(new ConnectionStringParameters()
            {
                ApplicationName = StaticDataStrategy.ApplicationName,
                Database = Database,
                Host = Host,
                Login = User,
                Password = decryptedPassword,
                AuthenticationType = Shared.Enums.AuthenticationType.AuthenticationTypeEnum.SQL,
                Port = Port,
                IdentifierName = ServiceName,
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

        public override string GetDatabaseFull()
        {
            return Database + "@" + Host;
        }

        public override bool? GetIsWindowsAuthentication()
        {
            return null;
        }

        public override string GetLogin()
        {
            return User;
        }

        public override string GetPassword()
        {
            // Returns the stored text without decrypting it.
            return Password?.Value;
        }

        public override void SetConnection(LoginInfo loginInfo)
        {
            // Setting up from LoginInfo is rejected for Vertica.
            throw new NotSupportedException("Vertica repository is not supported.");
        }

        public override void SetConnection(IImportDatabaseRow databaseRow)
        {
            Host = databaseRow.Host;
            ServiceName = databaseRow.ServiceName;
            Port = databaseRow.Port;
            User = databaseRow.User;
            // The row already holds encrypted text, so it is stored flagged as encrypted and is
            // not encrypted again.
            Password = new XmlTextObject(databaseRow.PasswordEncrypted, true);
            Database = databaseRow.Name;
            SetParseSQL(databaseRow);
        }

        public override bool SetDataInDatabaseRow(IImportDatabaseRow databaseRow, IExceptionHandler exceptionHandler)
        {
            databaseRow.Host = Host;
            databaseRow.ServiceName = ServiceName;
            databaseRow.Port = Port;
            databaseRow.User = User;
            SetPassword(databaseRow, Password);
            databaseRow.Name = Database;
            databaseRow.Type = GetConnectionCommandType().AsDatabaseType();
            databaseRow.ParseSQL = GetParseSQL();
            // No validation is done, so the result is always true.
            return true;
        }
    }
}
