/*
 * Holds the XML settings of a Percona MySQL source and turns them into a connection string, or
 * copies them to and from an import database row. The TLS version travels in Param1, both in the
 * connection-string parameters and in the row. The row's Name holds the database. The password is
 * decrypted only while the connection string is built.
 */
using Brivitro.ConfigurationFileHelperLibrary;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Enums.Extensions;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Helpers;
using Brivitro.Import.Strategies;
using Brivitro.Import.Tools.CommandLine.Common;
using Brivitro.Settings.Cryptography;
using System;
using System.Xml.Serialization;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    public class PerconaConnection : ConnectionBase
    {
        #region Properties
        [XmlElement]
        public override int? Timeout { get; set; }

        [XmlElement]
        public string Host { get; set; }

        [XmlElement]
        public int? Port { get; set; }

        [XmlElement]
        public string User { get; set; }

        [XmlElement]
        public XmlTextObject Password { get; set; }

        [XmlElement]
        public string Database { get; set; }

        /// <summary>
        /// No validation happens here; the text goes to Param1 as is.
        /// </summary>
        [XmlElement]
        public string TlsVersion { get; set; }

        #endregion

        #region Methods
        public override DatabaseType GetConnectionCommandType() => DatabaseType.PerconaMySQL;

        public override string GetConnectionString(bool withPooling, bool encrypt, bool trustServerCertificate)
        {
            // Empty when Password or its Value is null; encrypted values are decrypted with
            // SimpleAES, and plain XML values are used directly.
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

            // No IdentifierName is set for this type; pooling and the TLS version are the only
            // options passed beyond host, port, credentials and database.
            return SourcesSupports.Helpers.Connections.GetConnectionString(
                new ConnectionStringParameters
                {
                    ApplicationName = StaticDataStrategy.ApplicationName,
                    Database = this.Database,
                    Host = this.Host,
                    Login = this.User,
                    Password = decryptedPassword,
                    AuthenticationType = Shared.Enums.AuthenticationType.AuthenticationTypeEnum.Password,
                    Port = this.Port,
                    WithPooling = withPooling,
                    Param1 = this.TlsVersion
                }, this.GetConnectionCommandType());
        }

        public override string GetHost() => this.Host;

        public override string GetDatabase() => this.Database;

        public override string GetDatabaseFull() => $"{this.Database}@{this.Host}";

        public override bool? GetIsWindowsAuthentication() => null;

        public override string GetLogin() => this.User;

        /// <summary>
        /// Returns the raw value, which may still be encrypted.
        /// </summary>
        public override string GetPassword() => this.Password?.Value;

        /// <summary>
        /// Only setup from an import database row is supported.
        /// </summary>
        public override void SetConnection(LoginInfo loginInfo) => throw new NotSupportedException("Percona repository is not supported.");

        public override void SetConnection(IImportDatabaseRow databaseRow)
        {
            this.Host = databaseRow.Host;
            this.Port = databaseRow.Port;
            this.User = databaseRow.User;
            // Passwords from the row are encrypted, so they are flagged for decryption in
            // GetConnectionString.
            this.Password = new XmlTextObject(databaseRow.PasswordEncrypted, isEncrypted: true);
            this.Database = databaseRow.Name;
            // The TLS version travels in Param1; SetDataInDatabaseRow writes it back to the same
            // slot.
            this.TlsVersion = databaseRow?.Param1;

            // Copies the row's SQL parsing setting, which SetDataInDatabaseRow writes back through
            // GetParseSQL.
            this.SetParseSQL(databaseRow);
        }

        public override bool SetDataInDatabaseRow(IImportDatabaseRow databaseRow, IExceptionHandler exceptionHandler)
        {
            databaseRow.Host = this.Host = this.Host;
            databaseRow.Port = this.Port;
            databaseRow.User = this.User;
            this.SetPassword(databaseRow, this.Password);
            databaseRow.Name = this.Database;
            databaseRow.Param1 = this.TlsVersion;
            // Tags the row as Percona MySQL via GetConnectionCommandType; the method always
            // returns true.
            databaseRow.Type = this.GetConnectionCommandType().AsDatabaseType();
            databaseRow.ParseSQL = this.GetParseSQL();

            return true;
        }
        #endregion
    }
}
