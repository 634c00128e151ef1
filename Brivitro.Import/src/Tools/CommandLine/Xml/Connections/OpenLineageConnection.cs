/*
 * Maps an OpenLineage source between its XML settings and an import database row. It uses the
 * generic host, service name, port, user, password and database fields, plus Param1 for LastDays.
 * GetConnectionString returns an empty string for this type, and setup from login info throws
 * NotSupportedException.
 */
using Brivitro.ConfigurationFileHelperLibrary;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Enums.Extensions;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Tools.CommandLine.Common;
using System;
using System.Xml.Serialization;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    public class OpenLineageConnection : ConnectionBase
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

        /// <summary>
        /// Kept as a string and copied to and from the row's Param1 unchanged; no number parsing
        /// happens here.
        /// </summary>
        [XmlElement]
        public string LastDays { get; set; }

        #endregion

        #region Methods
        public override DatabaseType GetConnectionCommandType() => DatabaseType.OpenLineage;

        public override string GetConnectionString(bool withPooling, bool encrypt, bool trustServerCertificate)
        {
            // Empty regardless of the pooling and encryption flags, so callers get no usable
            // connection string from this type.
            return string.Empty;
        }

        public override string GetDatabase()
        {
            return Database;
        }

        public override string GetDatabaseFull()
        {
            return $"{this.Database}@{this.Host}";
        }

        public override string GetHost()
        {
            return Host;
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
            // Raw stored value, which is still encrypted when it came from a database row.
            return Password?.Value;
        }

        public override void SetConnection(LoginInfo loginInfo) => throw new NotSupportedException("OpenLineage repository connection is not supported.");

        public override void SetConnection(IImportDatabaseRow databaseRow)
        {
            this.Host = databaseRow.Host;
            this.ServiceName = databaseRow.ServiceName;
            this.Port = databaseRow.Port;
            this.User = databaseRow.User;
            // Row passwords are stored encrypted, hence isEncrypted true.
            this.Password = new XmlTextObject(databaseRow.PasswordEncrypted, isEncrypted: true);
            this.Database = databaseRow.Name;
            // LastDays travels in Param1; SetDataInDatabaseRow writes it back to the same slot.
            this.LastDays = databaseRow.Param1;
        }

        public override bool SetDataInDatabaseRow(IImportDatabaseRow databaseRow, IExceptionHandler exceptionHandler)
        {
            databaseRow.Host = this.Host;
            databaseRow.ServiceName = this.ServiceName;
            databaseRow.Port = this.Port;
            databaseRow.User = this.User;
            this.SetPassword(databaseRow, this.Password);
            databaseRow.Name = this.Database;
            // Tags the row with the OpenLineage type derived from GetConnectionCommandType; the
            // method always returns true.
            databaseRow.Type = this.GetConnectionCommandType().AsDatabaseType();
            databaseRow.Param1 = this.LastDays;

            return true;
        }
        #endregion
    }
}
