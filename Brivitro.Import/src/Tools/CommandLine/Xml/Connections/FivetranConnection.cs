/*
 * Maps an XML-configured Fivetran connection onto the shared connection contract, with the API
 * key, secret and group id standing in for login, password and database.
 * SetConnection(IImportDatabaseRow) loads these from a stored row, and SetDataInDatabaseRow writes
 * them back with the type and ParseSQL setting, so the two form a round trip. Host lookup and
 * setup from LoginInfo throw NotSupportedException.
 */
using Brivitro.Data.Commands.Enums;
using Brivitro.ConfigurationFileHelperLibrary;
using System;
using System.Xml.Serialization;
using Brivitro.Import.SourcesSupports.ConnectionsSupports;
using Brivitro.Import.Tools.CommandLine.Common;
using Brivitro.Import.Enums.Extensions;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Interfaces;
using Brivitro.Settings.Cryptography;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    public class FivetranConnection : ConnectionBase
    {
        [XmlElement]
        public override int? Timeout { get; set; }

        [XmlElement]
        public string ApiKey { get; set; }

        [XmlElement]
        public XmlTextObject ApiSecret { get; set; }

        [XmlElement]
        public string GroupId { get; set; }


        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.Fivetran;
        }

        public override string GetConnectionString(bool withPooling, bool encrypt, bool trustServerCertificate)
        {
            // The pooling, encryption and certificate flags are ignored; the string is built from
            // key, secret and group only. An encrypted secret (as from a stored row) is decrypted.
            string decryptedSecret = ApiSecret?.Value != null && ApiSecret.IsEncrypted ? new SimpleAES().DecryptString(ApiSecret.Value)
                : ApiSecret?.Value;
            return FivetranConnectionsSupport.SerializeConnectionString(ApiKey, decryptedSecret, GroupId);
        }

        public override string GetDatabase()
        {
            // The group id serves as both the short and the full database name.
            return GroupId;
        }

        public override string GetDatabaseFull()
        {
            return GroupId;
        }

        public override string GetHost()
        {
            throw new NotSupportedException();
        }

        public override bool? GetIsWindowsAuthentication()
        {
            return false;
        }

        public override string GetLogin()
        {
            return ApiKey;
        }

        public override string GetPassword()
        {
            // This returns the raw stored value, which is still ciphertext after loading from a
            // row; only GetConnectionString decrypts it.
            return ApiSecret?.Value;
        }

        public override void SetConnection(LoginInfo loginInfo)
        {
            throw new NotSupportedException();
        }

        public override void SetConnection(IImportDatabaseRow databaseRow)
        {
            GroupId = databaseRow.Name;
            ApiKey = databaseRow.User;
            // The row holds the password already encrypted, so the flag is set to true;
            // GetConnectionString checks it to decide whether to decrypt.
            ApiSecret = new XmlTextObject(databaseRow.PasswordEncrypted, true);
            // This mirrors the GetParseSQL call in SetDataInDatabaseRow, so the setting is carried
            // in both directions.
            SetParseSQL(databaseRow);
        }

        public override bool SetDataInDatabaseRow(IImportDatabaseRow databaseRow, IExceptionHandler exceptionHandler)
        {
            databaseRow.Name = GroupId;
            databaseRow.User = ApiKey;
            SetPassword(databaseRow, ApiSecret);
            // The enum is converted to the row's type representation through the AsDatabaseType
            // extension.
            databaseRow.Type = GetConnectionCommandType().AsDatabaseType();
            databaseRow.ParseSQL = GetParseSQL();
            // Success is reported unconditionally, because no step here checks for failure.
            return true;
        }
    }
}
