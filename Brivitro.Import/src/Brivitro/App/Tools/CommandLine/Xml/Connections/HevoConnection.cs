/*
 * Maps a pipeline connection between its XML form, an import database row and a connection string.
 * The pipeline id stands in as the database name, the API key as the login and the API secret as
 * the password, so the Get methods return those fields. SetConnection with a database row and
 * SetDataInDatabaseRow copy the same four fields in opposite directions, keeping the row and the
 * XML in step. The login-info overload is not supported.
 */
using System.Xml.Serialization;
using Brivitro.ConfigurationFileHelperLibrary;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Enums.Extensions;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.SourcesSupports.ConnectionsSupports;
using Brivitro.Import.Tools.CommandLine.Common;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;

namespace Brivitro.App.Tools.CommandLine.Xml.Connections
{
    public class HevoConnection : ConnectionBase
    {
        [XmlElement]
        public override int? Timeout { get; set; }

        [XmlElement]
        public string ApiKey { get; set; }

        [XmlElement]
        public XmlTextObject ApiSecret { get; set; }

        [XmlElement]
        public string Host { get; set; }

        [XmlElement]
        public string PipelineId { get; set; }

        public override DatabaseType GetConnectionCommandType() => DatabaseType.Hevo;

        /// <summary>
        /// The pooling, encryption and certificate flags are ignored; the string is built only from
        /// the key, the secret's value, the host and the pipeline id, and a missing secret is
        /// passed as null.
        /// </summary>
        public override string GetConnectionString(bool withPooling, bool encrypt, bool trustServerCertificate) => HevoConnectionsSupport.SerializeConnectionString(ApiKey, ApiSecret?.Value, Host, PipelineId);

        public override string GetDatabase() => PipelineId;
        public override string GetDatabaseFull() => PipelineId;

        public override string GetHost() => Host;
        public override bool? GetIsWindowsAuthentication() => false;

        public override string GetLogin() => ApiKey;

        public override string GetPassword() => ApiSecret?.Value;

        public override void SetConnection(LoginInfo loginInfo)
        {
            // Callers holding only login info cannot configure this connection and must use the
            // database row overload.
            throw new System.NotSupportedException();
        }

        public override void SetConnection(IImportDatabaseRow databaseRow)
        {
            PipelineId = databaseRow.Name;
            ApiKey = databaseRow.User;
            // The row's encrypted password becomes the secret, wrapped with the second argument
            // true; SetDataInDatabaseRow hands it back to a row through SetPassword.
            ApiSecret = new XmlTextObject(databaseRow.PasswordEncrypted, true);
            Host = databaseRow.Host;

            SetParseSQL(databaseRow);
        }

        public override bool SetDataInDatabaseRow(IImportDatabaseRow databaseRow, IExceptionHandler exceptionHandler)
        {
            databaseRow.Name = PipelineId;
            databaseRow.User = ApiKey;
            databaseRow.Host = Host;
            SetPassword(databaseRow, ApiSecret);
            // The row type is derived from GetConnectionCommandType, so the row records this
            // connection's type; the method then reports success unconditionally.
            databaseRow.Type = DatabaseTypeEnumExtensions.AsDatabaseType(GetConnectionCommandType());
            databaseRow.ParseSQL = GetParseSQL();

            return true;
        }
    }
}
