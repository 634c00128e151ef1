/*
 * A Qlik Sense on-premises connection row that keeps the whole connection parameters object. It
 * also copies that object's fields into the base row's generic Param1 to Param7 slots and records
 * a timeout value.
 */
using Brivitro.App.Data.QlikSenseOnPrem;
using Brivitro.DataProcessing.Classes;
using Brivitro.DataProcessing.Synchronize.Classes;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Classes.Synchronize.DatabaseRows
{
    internal class QlikSenseOnPremDatabaseRow : DatabaseRow
    {
        public QlikSenseConnectionParameters QlikSenseConnectionParameters { get; set; }
        public int Timeout { get; set; }

        public QlikSenseOnPremDatabaseRow(SharedDatabaseTypeEnum.DatabaseType? databaseType,
            string host, object port, string user, string password, QlikSenseConnectionParameters qlikSenseConnectionParameters,
            string documentationTitle, int? Id, string filter, int timeout)
            : base(databaseType)
        {
            this.IsValidDatabase = true;
            UseDifferentSchema = null;
            // The host doubles as the row's name, since the constructor takes no separate name.
            Name = host;
            Host = host;
            Port = PrepareValue.ToInt(port);
            User = user;
            Password = password;
            Title = documentationTitle;
            this.Id = Id;
            Filter.SetRulesFromXml(filter);
            this.QlikSenseConnectionParameters = qlikSenseConnectionParameters;
            // qlikSenseConnectionParameters must not be null: reading ConnectionType from it would
            // throw NullReferenceException, and no default instance is substituted here.
            Param1 = qlikSenseConnectionParameters.ConnectionType;
            Param2 = qlikSenseConnectionParameters.UserDirectory;
            Param3 = qlikSenseConnectionParameters.CertificatesPath;
            Param4 = qlikSenseConnectionParameters.AuthenticationHeader;
            // The boolean is stored as text, so ValidateCertificate true gives Param5 = "1" and
            // false gives "0".
            Param5 = qlikSenseConnectionParameters.ValidateCertificate ? "1" : "0";
            Param6 = qlikSenseConnectionParameters.QlikRepositoryServiceHost;
            Param7 = qlikSenseConnectionParameters.QlikRepositoryServicePort;
            Timeout = timeout;
        }
    }
}
