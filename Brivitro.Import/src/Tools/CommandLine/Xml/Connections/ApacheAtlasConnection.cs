/*
 * Holds the XML-serialized settings for an Apache Atlas connection, moves them to and from an
 * import database row, and builds a connection string from them. SetConnection copies the host,
 * title, port, user, encrypted password, name and SSL type from the row. SetDataInDatabaseRow
 * writes the same fields back and stamps the row type. GetConnectionString decrypts the password
 * when needed and hands all the values, with the ApacheAtlas type, to the shared Connections
 * helper.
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
using System.Xml.Serialization;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    public class ApacheAtlasConnection : ConnectionBase
    {
        [XmlElement]
        public string Host { get; set; }

        [XmlElement]
        public string Title { get; set; }

        [XmlElement]
        public int? Port { get; set; }

        [XmlElement]
        public string Database { get; set; }

        [XmlElement]
        public string User { get; set; }

        [XmlElement]
        public XmlTextObject Password { get; set; }
        
        [XmlElement]
        public string SSLType { get; set; }

        [XmlElement]
        public override int? Timeout { get; set; }

        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.ApacheAtlas;
        }
        public override string GetConnectionString(bool withPooling, bool encrypt, bool trustServerCertificate)
        {
            // Starts empty, so a missing password element or a null value gives an empty password
            // in the parameters rather than null.
            string decryptedPassword = string.Empty;

            if (Password != null && Password.Value != null)
            {
                // Only values flagged as encrypted go through SimpleAES. A password loaded from a
                // row, which SetConnection flags as encrypted, is decrypted, while a plain value
                // is passed through unchanged.
                decryptedPassword = Password.IsEncrypted ? new SimpleAES().DecryptString(Password.Value)
                    : Password.Value;
            }

            // Authentication is always SQL Server authentication here, which matches
            // GetIsWindowsAuthentication returning false. The pooling, encrypt and
            // trustServerCertificate arguments are not used in building these parameters.
            ConnectionStringParameters connectionStringParameters = new ConnectionStringParameters()
            {
                ApplicationName = StaticDataStrategy.ApplicationName,
                Database = Database,
                Host = Host,
                Login = User,
                Password = decryptedPassword,
                AuthenticationType = Shared.Enums.AuthenticationType.AuthenticationTypeEnum.SQLServerAuthentication,
                Port = Port,
                SSLType = SSLType
            };
            return SourcesSupports.Helpers.Connections.GetConnectionString(connectionStringParameters, GetConnectionCommandType());
        }

        public override string GetDatabase()
        {
            return Database;
        }

        /// <summary>
        /// Returns the stored Title as given, instead of combining the type name with the host.
        /// </summary>
        public override string GetDatabaseFull()
        {
           return Title;
        }

        public override string GetHost()
        {
            return Host;
        }

        public override bool? GetIsWindowsAuthentication()
        {
            return false;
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
        }

        public override void SetConnection(IImportDatabaseRow databaseRow)
        {
            Host = databaseRow.Host;
            Title = databaseRow.Title;
            Port = databaseRow.Port;
            User = databaseRow.User;
            Password = new XmlTextObject(databaseRow.PasswordEncrypted, true);
            Database = databaseRow.Name;
            SSLType = databaseRow.SSLType;
        }
        
        public override bool SetDataInDatabaseRow(IImportDatabaseRow databaseRow, IExceptionHandler exceptionHandler)
        {
            databaseRow.Host = Host= Host;
            databaseRow.Port = Port;
            databaseRow.User= User;
            databaseRow.Title = Title;
            SetPassword(databaseRow, Password);
            databaseRow.Name = Database;
            databaseRow.SSLType = SSLType;
            // Type comes from the fixed ApacheAtlas command type, so it replaces whatever the row
            // held.
            databaseRow.Type = GetConnectionCommandType().AsDatabaseType();
            return true;
        }
    }
}
