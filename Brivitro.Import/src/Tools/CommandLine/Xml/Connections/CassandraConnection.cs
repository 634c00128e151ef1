/*
 * Holds a Cassandra source's settings as XML elements and converts them in both directions. They
 * feed the connection string built through the shared Connections helper, and they are copied to
 * and from an import database row. The keyspace plays the role of the database name throughout. A
 * stored password is decrypted only when flagged encrypted, and only while building the connection
 * string; everywhere else the stored text is passed as it is.
 */
using Brivitro.ConfigurationFileHelperLibrary;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Import.Strategies;
using Brivitro.Import.Tools.CommandLine.Common;
using System;
using System.Xml.Serialization;
using Brivitro.Import.Enums.Extensions;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// Cassandra connection settings serialized to XML: contact point, port, login and keyspace;
    /// password handling matches the other connections.
    /// </summary>
    public class CassandraConnection : ConnectionBase
    {
        /// <summary>
        /// Serialized only; the row conversions neither read nor write it.
        /// </summary>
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
        public string Keyspace { get; set; }

        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.Cassandra;
        }

        /// <summary>
        /// Only host, port, login, password, keyspace, pooling and the application name reach the
        /// helper.
        /// </summary>
        public override string GetConnectionString(bool withPooling, bool encrypt, bool trustServerCertificate)
        {
            var decryptedPassword = string.Empty;
            // A missing password object or value leaves the password empty.
            if (Password != null && Password.Value != null)
            {
                if (Password.IsEncrypted)
                    decryptedPassword = new Settings.Cryptography.SimpleAES().DecryptString(Password.Value);
                else
                    decryptedPassword = Password.Value;
            }
            // The keyspace goes in as Database, alongside the Cassandra command type.
            return Brivitro.Import.SourcesSupports.Helpers.Connections.GetConnectionString(new ConnectionStringParameters()
            {
                ApplicationName = StaticDataStrategy.ApplicationName,
                Database = Keyspace,
                Host = Host,
                Login = User,
                Password = decryptedPassword,
                Port = Port,
                WithPooling = withPooling
            }, GetConnectionCommandType());
        }

        public override string GetHost()
        {
            return Host;
        }

        public override string GetDatabase()
        {
            return Keyspace;
        }

        public override string GetDatabaseFull()
        {
            return Keyspace + "@" + Host;
        }

        /// <summary>
        /// Null, as this connection has no Windows authentication setting.
        /// </summary>
        public override bool? GetIsWindowsAuthentication()
        {
            return null;
        }

        public override string GetLogin()
        {
            return User;
        }

        /// <summary>
        /// Returns the stored text, still encrypted when so flagged.
        /// </summary>
        public override string GetPassword()
        {
            return Password?.Value;
        }

        public override void SetConnection(LoginInfo loginInfo)
        {
            throw new NotSupportedException("Cassandra repository is not supported.");
        }

        public override void SetConnection(IImportDatabaseRow databaseRow)
        {
            Host = databaseRow.Host;
            Port = databaseRow.Port;
            User = databaseRow.User;
            // Passwords taken from an import row are always marked as encrypted.
            Password = new XmlTextObject(databaseRow.PasswordEncrypted, true);
            Keyspace = databaseRow.Name;
            // The row's parse setting goes through SetParseSQL, paired with GetParseSQL in
            // SetDataInDatabaseRow.
            SetParseSQL(databaseRow);
        }

        /// <summary>
        /// Mirror of SetConnection(row): the keyspace goes back to Name, the password through
        /// SetPassword and the type from the command type; always returns true.
        /// </summary>
        public override bool SetDataInDatabaseRow(IImportDatabaseRow databaseRow, IExceptionHandler exceptionHandler)
        {
            databaseRow.Host = Host;
            databaseRow.Port = Port;
            databaseRow.User = User;
            SetPassword(databaseRow, Password);
            databaseRow.Name = Keyspace;
            databaseRow.Type = GetConnectionCommandType().AsDatabaseType();
            databaseRow.ParseSQL = GetParseSQL();
            return true;
        }
    }
}
