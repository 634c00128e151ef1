/*
 * Holds the XML settings of an ODBC source and turns them into a connection string, or copies them
 * to and from an import database row. SetConnection(IImportDatabaseRow) and SetDataInDatabaseRow
 * pair the same fields in opposite directions, with the row's Name holding Database. A field added
 * to one method needs its counterpart in the other. The password is decrypted only while the
 * connection string is built.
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
    public class OdbcConnection : ConnectionBase
    {
        #region Properties
        [XmlElement]
        public override int? Timeout { get; set; }

        [XmlElement]
        public string Host { get; set; }

        [XmlElement]
        public string ServiceName { get; set; }

        [XmlElement]
        public int? Port { get; set; }

        [XmlElement]
        public string User { get; set; }

        [XmlElement]
        public XmlTextObject Password { get; set; }

        [XmlElement]
        public string Database { get; set; }
        #endregion

        #region Methods
        public override DatabaseType GetConnectionCommandType() => DatabaseType.Odbc;

        public override string GetConnectionString(bool withPooling, bool encrypt, bool trustServerCertificate)
        {
            // Stays empty when Password or its Value is null, so the string is then built with an
            // empty password.
            string decryptedPassword = string.Empty;
            if (this.Password != null && this.Password.Value != null)
            {
                // SetConnection flags passwords read from a row as encrypted; a password written
                // directly in the XML can be plain text with IsEncrypted false.
                if (this.Password.IsEncrypted)
                {
                    decryptedPassword = new SimpleAES().DecryptString(this.Password.Value);
                }
                else
                {
                    decryptedPassword = this.Password.Value;
                }
            }

            // ServiceName is sent as IdentifierName, authentication is fixed to password, and the
            // Odbc DatabaseType is passed to the shared helper along with the parameters.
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
                    IdentifierName = this.ServiceName,
                    WithPooling = withPooling
                }, this.GetConnectionCommandType());
        }

        public override string GetHost() => this.Host;

        public override string GetDatabase() => this.Database;

        public override string GetDatabaseFull() => $"{this.Database}@{this.Host}";

        public override bool? GetIsWindowsAuthentication() => null;

        public override string GetLogin() => this.User;

        /// <summary>
        /// Returns the stored text as is, which is still ciphertext when IsEncrypted is true.
        /// </summary>
        public override string GetPassword() => this.Password?.Value;

        /// <summary>
        /// Only setup from an import database row is supported; login info throws
        /// NotSupportedException.
        /// </summary>
        public override void SetConnection(LoginInfo loginInfo) => throw new NotSupportedException("ODBC repository connection is not supported.");

        public override void SetConnection(IImportDatabaseRow databaseRow)
        {
            this.Host = databaseRow.Host;
            this.ServiceName = databaseRow.ServiceName;
            this.Port = databaseRow.Port;
            this.User = databaseRow.User;
            // The row holds the password encrypted, so it is flagged for decryption in
            // GetConnectionString.
            this.Password = new XmlTextObject(databaseRow.PasswordEncrypted, isEncrypted: true);
            this.Database = databaseRow.Name;

            // Copies the row's SQL parsing setting; SetDataInDatabaseRow writes it back through
            // GetParseSQL.
            this.SetParseSQL(databaseRow);
        }

        public override bool SetDataInDatabaseRow(IImportDatabaseRow databaseRow, IExceptionHandler exceptionHandler)
        {
            databaseRow.Host = this.Host;
            databaseRow.ServiceName = this.ServiceName;
            databaseRow.Port = this.Port;
            databaseRow.User = this.User;
            this.SetPassword(databaseRow, this.Password);
            databaseRow.Name = this.Database;
            // Type comes from GetConnectionCommandType, so the row is tagged as ODBC whatever it
            // held before; the method always returns true.
            databaseRow.Type = this.GetConnectionCommandType().AsDatabaseType();
            databaseRow.ParseSQL = this.GetParseSQL();

            return true;
        }
        #endregion
    }
}
