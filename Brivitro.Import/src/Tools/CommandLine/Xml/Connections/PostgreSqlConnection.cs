/*
 * Adds PostgreSQL's SSL settings to the row-based connection: the SSL mode and the key,
 * certificate and CA paths travel with the shared host, login and Param fields into the connection
 * string and back to the import row.
 */
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.SSL;
using System.Xml.Serialization;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// PostgreSQL connection settings serialized to XML: the row's fields, the SSL mode and the
    /// certificate files. The certificate password is the row's Param1, kept encrypted.
    /// </summary>
    public class PostgreSqlConnection : SourceRowConnectionBase
    {
        [XmlElement]
        public string SSLType { get; set; }

        [XmlElement]
        public string SSLKeyPath { get; set; }

        [XmlElement]
        public string SSLCertPath { get; set; }

        [XmlElement]
        public string SSLCAPath { get; set; }

        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.PostgreSQL;
        }

        /// <summary>
        /// The base builds the shared fields and decrypts the password first; only the four SSL
        /// values are added on top.
        /// </summary>
        protected override ConnectionStringParameters GetConnectionStringParameters(bool withPooling, bool encrypt, bool trustServerCertificate)
        {
            var parameters = base.GetConnectionStringParameters(withPooling, encrypt, trustServerCertificate);
            parameters.SSLType = SSLType;
            parameters.KeyPath = SSLKeyPath;
            parameters.CertPath = SSLCertPath;
            parameters.CaPath = SSLCAPath;
            return parameters;
        }

        public override void SetConnection(IImportDatabaseRow databaseRow)
        {
            base.SetConnection(databaseRow);
            SSLType = databaseRow.SSLType;
            // A row without SSLSettings leaves all three paths null.
            SSLKeyPath = databaseRow.SSLSettings?.KeyPath;
            SSLCertPath = databaseRow.SSLSettings?.CertPath;
            SSLCAPath = databaseRow.SSLSettings?.CAPath;
        }

        public override bool SetDataInDatabaseRow(IImportDatabaseRow databaseRow, IExceptionHandler exceptionHandler)
        {
            // The base writes Param1 to the row before the SSL settings are rebuilt from it.
            base.SetDataInDatabaseRow(databaseRow, exceptionHandler);
            databaseRow.SSLType = SSLType;
            // A fresh SSLSettings object replaces the row's, even when every path is null.
            databaseRow.SSLSettings = new SSLSettings { KeyPath = SSLKeyPath, CertPath = SSLCertPath, CAPath = SSLCAPath, CertPassword = Param1 };
            return true;
        }
    }
}
