/*
 * Maps a Hive metastore source between the XML import file and a program source row, and builds
 * its connection string. SetConnection copies a row into the five settings and keeps only the
 * row's encrypted password. SetDataInDatabaseRow copies them back, and SetPassword restores both
 * password forms. GetConnectionString decrypts the password only when it is marked encrypted, and
 * it always asks for password authentication. Filling from a repository login is refused with
 * NotSupportedException.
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
using System;
using System.Xml.Serialization;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// XML settings for a Hive metastore kept in a MySQL database. It cannot act as the repository
    /// connection; the MariaDB variant reuses the row mapping and changes only the reported type.
    /// </summary>
    public class HiveMetastoreMySQLConnection : ConnectionBase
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

        /// <summary>
        /// Holds either plain or encrypted text, as its IsEncrypted flag says; a null object or a
        /// null Value means there is no password.
        /// </summary>
        [XmlElement]
        public XmlTextObject Password { get; set; }

        [XmlElement]
        public string Database { get; set; }

        #endregion

        #region Methods
        public override DatabaseType GetConnectionCommandType() => DatabaseType.HiveMetastoreMySQL;

        public override string GetConnectionString(bool withPooling, bool encrypt, bool trustServerCertificate)
        {
            // Stays empty when no password is given, so the connection string gets an empty
            // password rather than null.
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

            // The reported type is passed so the helper builds the string for this source; a
            // subclass that overrides GetConnectionCommandType changes it here too.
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
                    WithPooling = withPooling
                }, this.GetConnectionCommandType());
        }

        public override string GetHost() => this.Host;

        public override string GetDatabase() => this.Database;

        /// <summary>
        /// For example, Database "metastore" on Host "db01" gives "metastore@db01".
        /// </summary>
        public override string GetDatabaseFull() => $"{this.Database}@{this.Host}";

        public override bool? GetIsWindowsAuthentication() => null;

        public override string GetLogin() => this.User;

        /// <summary>
        /// Returns the stored text as is, which may still be encrypted; GetConnectionString is the
        /// place that decrypts it.
        /// </summary>
        public override string GetPassword() => this.Password?.Value;

        public override void SetConnection(LoginInfo loginInfo) => throw new NotSupportedException("Hive Metastore MySQL repository is not supported.");

        public override void SetConnection(IImportDatabaseRow databaseRow)
        {
            this.Host = databaseRow.Host;
            this.Port = databaseRow.Port;
            this.User = databaseRow.User;
            // Only the row's encrypted form is kept, so the plain password is not written to the
            // XML. A null PasswordEncrypted gives a password with a null Value, which
            // GetConnectionString treats as none.
            this.Password = new XmlTextObject(databaseRow.PasswordEncrypted, isEncrypted: true);
            this.Database = databaseRow.Name;

            this.SetParseSQL(databaseRow);
        }

        public override bool SetDataInDatabaseRow(IImportDatabaseRow databaseRow, IExceptionHandler exceptionHandler)
        {
            databaseRow.Host = this.Host;
            databaseRow.Port = this.Port;
            databaseRow.User = this.User;
            // Fills both Password and PasswordEncrypted of the row, decrypting or encrypting as
            // the flag requires.
            this.SetPassword(databaseRow, this.Password);
            databaseRow.Name = this.Database;
            // Taken from the virtual GetConnectionCommandType, so a subclass that overrides it
            // writes its own type to the row.
            databaseRow.Type = this.GetConnectionCommandType().AsDatabaseType();
            databaseRow.ParseSQL = this.GetParseSQL();

            // No setting is checked, so this connection is always accepted for the row.
            return true;
        }
        #endregion
    }
}
