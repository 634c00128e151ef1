/*
 * Base for sources whose XML connection mirrors the import row field for field.
 * GetConnectionString calls the overridable GetConnectionStringParameters, which first decrypts
 * the password and copies the shared fields. Derived types such as SqlServerConnection and
 * PostgreSqlConnection then extend those parameters, and the Connections helper builds the string
 * for GetConnectionCommandType. SetConnection(row) and SetDataInDatabaseRow copy the same fields
 * in opposite directions. Derived overrides call the base first and then add their own fields.
 */
using Brivitro.ConfigurationFileHelperLibrary;
using Brivitro.Import.Enums.Extensions;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Import.Strategies;
using Brivitro.Import.Tools.CommandLine.Common;
using System;
using System.Xml.Serialization;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// A connection whose settings are the source row's own fields: host, port, login, password,
    /// name, service name and the type's extra parameters (Param1-Param10). The connection string
    /// is built by the connections support of the source type from those values; password handling
    /// matches the other connections.
    /// </summary>
    public abstract class SourceRowConnectionBase : ConnectionBase
    {
        /// <summary>
        /// Serialized only; neither row conversion reads or writes it.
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
        public string Database { get; set; }
        /// <summary>
        /// Passed to the connections support as IdentifierName.
        /// </summary>
        [XmlElement]
        public string ServiceName { get; set; }
        /// <summary>
        /// Param1 to Param10 are copied through unchanged, and their meaning belongs to the source
        /// type: for example, the connection mode on SQL Server or the certificate password on
        /// PostgreSQL.
        /// </summary>
        [XmlElement]
        public string Param1 { get; set; }
        [XmlElement]
        public string Param2 { get; set; }
        [XmlElement]
        public string Param3 { get; set; }
        [XmlElement]
        public string Param4 { get; set; }
        [XmlElement]
        public string Param5 { get; set; }
        [XmlElement]
        public string Param6 { get; set; }
        [XmlElement]
        public string Param7 { get; set; }
        [XmlElement]
        public string Param8 { get; set; }
        [XmlElement]
        public string Param9 { get; set; }
        [XmlElement]
        public string Param10 { get; set; }

        /// <summary>
        /// Derived types change what reaches the helper by overriding
        /// GetConnectionStringParameters, not this method.
        /// </summary>
        public override string GetConnectionString(bool withPooling, bool encrypt, bool trustServerCertificate)
        {
            return Brivitro.Import.SourcesSupports.Helpers.Connections.GetConnectionString(
                GetConnectionStringParameters(withPooling, encrypt, trustServerCertificate), GetConnectionCommandType());
        }

        /// <summary>
        /// The row's fields as the connections support of the type takes them.
        /// </summary>
        protected virtual ConnectionStringParameters GetConnectionStringParameters(bool withPooling, bool encrypt, bool trustServerCertificate)
        {
            // Empty when there is no password object or value; decrypted only when flagged
            // encrypted.
            var decryptedPassword = string.Empty;
            if (Password != null && Password.Value != null)
            {
                if (Password.IsEncrypted)
                    decryptedPassword = new Settings.Cryptography.SimpleAES().DecryptString(Password.Value);
                else
                    decryptedPassword = Password.Value;
            }
            // Timeout and AuthenticationType are not set here; SqlServerConnection adds the latter
            // to the returned object.
            return new ConnectionStringParameters()
            {
                ApplicationName = StaticDataStrategy.ApplicationName,
                Database = Database,
                Host = Host,
                Login = User,
                Password = decryptedPassword,
                Port = Port,
                IdentifierName = ServiceName,
                WithPooling = withPooling,
                Encrypt = encrypt,
                TrustServerCertificate = trustServerCertificate,
                Param1 = Param1,
                Param2 = Param2,
                Param3 = Param3,
                Param4 = Param4,
                Param5 = Param5,
                Param6 = Param6,
                Param7 = Param7,
                Param8 = Param8,
                Param9 = Param9,
                Param10 = Param10
            };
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
        /// The name with "@host" added when the source has a host.
        /// </summary>
        public override string GetDatabaseFull()
        {
            // For example, Database "sales" with Host "db01" gives "sales@db01", and with an empty
            // Host just "sales".
            return string.IsNullOrEmpty(Host) ? Database : Database + "@" + Host;
        }

        /// <summary>
        /// Null by default; SqlServerConnection overrides it with a value from its authentication
        /// type.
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
        /// The stored text, which may still be encrypted.
        /// </summary>
        public override string GetPassword()
        {
            return Password?.Value;
        }

        /// <summary>
        /// These sources cannot hold the repository, so only the import-row overload is usable.
        /// </summary>
        public override void SetConnection(LoginInfo loginInfo)
        {
            // The message names the type, for example "PostgreSQL repository is not supported."
            throw new NotSupportedException($"{GetConnectionCommandType()} repository is not supported.");
        }

        /// <summary>
        /// Copies every shared field; derived types call this first, then read their own fields
        /// from the row.
        /// </summary>
        public override void SetConnection(IImportDatabaseRow databaseRow)
        {
            Host = databaseRow.Host;
            Port = databaseRow.Port;
            User = databaseRow.User;
            // Passwords taken from an import row are always marked as encrypted.
            Password = new XmlTextObject(databaseRow.PasswordEncrypted, true);
            Database = databaseRow.Name;
            ServiceName = databaseRow.ServiceName;
            Param1 = databaseRow.Param1;
            Param2 = databaseRow.Param2;
            Param3 = databaseRow.Param3;
            Param4 = databaseRow.Param4;
            Param5 = databaseRow.Param5;
            Param6 = databaseRow.Param6;
            Param7 = databaseRow.Param7;
            Param8 = databaseRow.Param8;
            Param9 = databaseRow.Param9;
            Param10 = databaseRow.Param10;
            // SetParseSQL receives the row, paired with GetParseSQL in SetDataInDatabaseRow.
            SetParseSQL(databaseRow);
        }

        /// <summary>
        /// Reverse of SetConnection(row), with the password going through SetPassword and the row
        /// type set from GetConnectionCommandType. Derived types add their fields after calling it,
        /// and it always returns true.
        /// </summary>
        public override bool SetDataInDatabaseRow(IImportDatabaseRow databaseRow, IExceptionHandler exceptionHandler)
        {
            databaseRow.Host = Host;
            databaseRow.Port = Port;
            databaseRow.User = User;
            SetPassword(databaseRow, Password);
            databaseRow.Name = Database;
            databaseRow.ServiceName = ServiceName;
            databaseRow.Param1 = Param1;
            databaseRow.Param2 = Param2;
            databaseRow.Param3 = Param3;
            databaseRow.Param4 = Param4;
            databaseRow.Param5 = Param5;
            databaseRow.Param6 = Param6;
            databaseRow.Param7 = Param7;
            databaseRow.Param8 = Param8;
            databaseRow.Param9 = Param9;
            databaseRow.Param10 = Param10;
            databaseRow.Type = GetConnectionCommandType().AsDatabaseType();
            databaseRow.ParseSQL = GetParseSQL();
            return true;
        }
    }
}
