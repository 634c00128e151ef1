/*
 * Describes an Oracle source in XML and turns it into an Oracle connection string, or copies it to
 * and from an import database row. The instance is addressed either by SID or by service name,
 * chosen by the InstanceIdentifier text. ConnectionType, WalletLocation and DataSource travel in
 * the row's Param1, Param2 and Param3 slots, and in the same Param fields of the connection-string
 * parameters. The Oracle EBS and PeopleSoft connections derive from this class: they inherit its
 * connection string and getters and replace only the row mapping.
 */
using Brivitro.ConfigurationFileHelperLibrary;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Enums;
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
    public class OracleConnection : ConnectionBase
    {
        #region Properties
        [XmlElement]
        public override int? Timeout { get; set; }

        [XmlElement]
        public string ConnectionType { get; set; }

        /// <summary>
        /// Serialized as an XML comment whose default text lists the accepted ConnectionType
        /// values.
        /// </summary>
        [XmlAnyElement(Name = "ConnectionTypeComment")]
        public XmlCommentObject ConnectionTypeComment { get; set; }
            = new XmlCommentObject("The type of connection (DIRECT/ORACLE_CLIENT/CLOUD_WALLET)");

        [XmlElement]
        public string Host { get; set; }

        [XmlElement]
        public string InstanceIdentifier { get; set; }

        /// <summary>
        /// Comment whose default text lists the accepted InstanceIdentifier values.
        /// </summary>
        [XmlAnyElement(Name = "InstanceIdentifierComment")]
        public XmlCommentObject InstanceIdentifierComment { get; set; }
            = new XmlCommentObject("The type of instance identifier (SERVICE_NAME/SID)");

        [XmlElement]
        public string ServiceName { get; set; }

        [XmlElement]
        public string SID { get; set; }

        [XmlElement]
        public int? Port { get; set; }

        [XmlElement]
        public string User { get; set; }

        [XmlElement]
        public XmlTextObject Password { get; set; }

        [XmlElement]
        public string Schema { get; set; }

        [XmlElement]
        public string DataSource { get; set; }

        [XmlElement]
        public string WalletLocation { get; set; }

        /// <summary>
        /// Nullable, so an XML file without this element leaves the row's current multiple-schema
        /// setting in place in SetDataInDatabaseRow.
        /// </summary>
        [XmlElement]
        public bool? IsMultipleSchemas { get; set; }

        #endregion

        #region Methods
        public override DatabaseType GetConnectionCommandType() => DatabaseType.Oracle;

        public override string GetConnectionString(bool withPooling, bool encrypt, bool trustServerCertificate)
        {
            // Empty when no password is set; encrypted values are decrypted with SimpleAES here
            // and nowhere else in this class.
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

            // The comparison with "SID" is exact and case-sensitive. "SID" sends the SID with
            // IsServiceName false, while "SERVICE_NAME", null or "sid" all send ServiceName with
            // IsServiceName true. IsDirectConnect is true only when ConnectionType parses to
            // Direct.
            return SourcesSupports.Helpers.Connections.GetConnectionString(
                new ConnectionStringParameters
                {
                    ApplicationName = StaticDataStrategy.ApplicationName,
                    Host = this.Host,
                    Login = this.User,
                    Password = decryptedPassword,
                    AuthenticationType = Shared.Enums.AuthenticationType.AuthenticationTypeEnum.Password,
                    Port = this.Port,
                    IdentifierName = this.InstanceIdentifier == "SID" ? this.SID : this.ServiceName,
                    IsServiceName = this.InstanceIdentifier != "SID",
                    WithPooling = withPooling,
                    IsDirectConnect = ConnectionTypeEnum.StringToType(ConnectionType)
                        == ConnectionTypeEnum.ConnectionType.Direct,
                    IsUnicode = true,
                    Param1 = this.ConnectionType,
                    Param2 = this.WalletLocation,
                    Param3 = this.DataSource
                },
                this.GetConnectionCommandType());
        }

        public override string GetHost() => this.Host;

        /// <summary>
        /// Reports the user as the database name, as GetDatabaseFull does with User@Host; Schema is
        /// not used by these getters.
        /// </summary>
        public override string GetDatabase() => this.User;

        public override string GetDatabaseFull() => $"{this.User}@{this.Host}";

        public override bool? GetIsWindowsAuthentication() => null;

        public override string GetLogin() => this.User;

        public override string GetPassword() => this.Password?.Value;

        /// <summary>
        /// Only setup from an import database row is supported.
        /// </summary>
        public override void SetConnection(LoginInfo loginInfo) => throw new NotSupportedException("Oracle repository is not supported.");

        public override void SetConnection(IImportDatabaseRow databaseRow)
        {
            this.ConnectionType = databaseRow.Param1;
            this.Host = databaseRow.Host;

            // If the row's identifier is neither ServiceName nor SID, InstanceIdentifier keeps its
            // current value, and GetConnectionString falls back to ServiceName unless that value
            // is "SID".
            if (databaseRow.InstanceIdentifier == InstanceIdentifierEnum.InstanceIdentifier.ServiceName)
            {
                this.InstanceIdentifier = "SERVICE_NAME";
            }
            else if (databaseRow.InstanceIdentifier == InstanceIdentifierEnum.InstanceIdentifier.SID)
            {
                this.InstanceIdentifier = "SID";
            }

            this.ServiceName = databaseRow.ServiceName;
            this.SID = databaseRow.OracleSid;
            this.Port = databaseRow.Port;
            this.User = databaseRow.User;
            // Row passwords are already encrypted, so they are flagged for decryption in
            // GetConnectionString.
            this.Password = new XmlTextObject(databaseRow.PasswordEncrypted, isEncrypted: true);
            // The row's Name holds the schema here; the subclasses map this same slot to
            // Application or Owner.
            this.Schema = databaseRow.Name;
            this.IsMultipleSchemas = databaseRow.HasMultipleSchemas;
            this.WalletLocation = databaseRow.Param2;
            this.DataSource = databaseRow.Param3;

            this.SetParseSQL(databaseRow);
        }

        public override bool SetDataInDatabaseRow(IImportDatabaseRow databaseRow, IExceptionHandler exceptionHandler)
        {
            databaseRow.Param1 = this.ConnectionType;
            databaseRow.Host = this.Host;

            // Any value other than exactly "SID", including null, is stored as ServiceName.
            if (this.InstanceIdentifier == "SID")
            {
                databaseRow.InstanceIdentifier = InstanceIdentifierEnum.InstanceIdentifier.SID;
            }
            else
            {
                databaseRow.InstanceIdentifier = InstanceIdentifierEnum.InstanceIdentifier.ServiceName;
            }

            databaseRow.OracleSid = this.SID;
            databaseRow.ServiceName = this.ServiceName;
            databaseRow.Port = this.Port;
            databaseRow.User = this.User;
            this.SetPassword(databaseRow, this.Password);
            // A null IsMultipleSchemas keeps the row's existing value. If the result is true,
            // UseDifferentSchema is forced on; false leaves UseDifferentSchema as it was.
            databaseRow.HasMultipleSchemas = this.IsMultipleSchemas != null ? this.IsMultipleSchemas : databaseRow.HasMultipleSchemas;
            if (databaseRow.HasMultipleSchemas == true)
            {
                databaseRow.UseDifferentSchema = true;
            }
            databaseRow.Name = this.Schema;
            databaseRow.Param2 = this.WalletLocation;
            databaseRow.Param3 = this.DataSource;
            // Tags the row as Oracle; the method always returns true.
            databaseRow.Type = this.GetConnectionCommandType().AsDatabaseType();
            databaseRow.ParseSQL = this.GetParseSQL();

            return true;
        }
        #endregion
    }
}
