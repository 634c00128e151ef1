/*
 * Holds the XML-serialized settings for an Amazon QuickSight connection and copies them to and
 * from an import database row. SetConnection reads the row's fields into the properties, and
 * SetDataInDatabaseRow writes them back. The two methods must keep the same field mapping: the
 * access key id travels in Param1 and the region in Param2. No connection string is built, because
 * GetConnectionString returns an empty string whatever flags it gets.
 */
using Brivitro.ConfigurationFileHelperLibrary;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Enums.Extensions;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Tools.CommandLine.Common;
using System.Xml.Serialization;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    public class AmazonQuickSightConnection : ConnectionBase
    {
        [XmlElement]
        public string Host { get; set; }

        [XmlElement]
        public string Database { get; set; }

        [XmlElement]
        public XmlTextObject Password { get; set; }

        [XmlElement]
        public string User { get; set; }

        [XmlElement]
        public string AccessKeyId { get; set; }

        [XmlElement]
        public string Region { get; set; }

        public override int? Timeout { get; set; }
        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.AmazonQuickSight;
        }

        public override string GetConnectionString(bool withPooling, bool encrypt, bool trustServerCertificate)
        {
            return string.Empty;
        }

        public override string GetDatabase()
        {
            return Database;
        }

        public override string GetDatabaseFull()
        {
            return "AmazonQuickSight@" + Host;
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

        /// <summary>
        /// Returns the stored text as held, without decrypting it, and returns null when no
        /// password element is set.
        /// </summary>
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
            Database = databaseRow.Name;
            // The row holds the password in encrypted form, so the wrapper is created with its
            // encrypted flag set. Other connections here decrypt a password only when IsEncrypted
            // is true.
            Password = new XmlTextObject(databaseRow.PasswordEncrypted, true);
            User = databaseRow.User;
            AccessKeyId = databaseRow.Param1;
            Region = databaseRow.Param2;
            SetParseSQL(databaseRow);
        }

        public override bool SetDataInDatabaseRow(IImportDatabaseRow databaseRow, IExceptionHandler exceptionHandler)
        {
            databaseRow.Host = Host;
            databaseRow.Name = Database;
            SetPassword(databaseRow, Password);
            databaseRow.ParseSQL = GetParseSQL();
            databaseRow.User = User;
            databaseRow.Param1 = AccessKeyId;
            databaseRow.Param2 = Region;
            // Type is always set from DatabaseType.AmazonQuickSight through AsDatabaseType,
            // whatever value the row held before.
            databaseRow.Type = GetConnectionCommandType().AsDatabaseType();
            return true;
        }
    }
}
