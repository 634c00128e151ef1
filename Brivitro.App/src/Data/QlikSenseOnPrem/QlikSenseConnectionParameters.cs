/*
 * Holds the settings for connecting to an on-premises Qlik Sense repository, read from a stored
 * row's generic parameter columns.
 */
using Brivitro.App.Classes.Synchronize;

namespace Brivitro.App.Data.QlikSenseOnPrem
{
    public class QlikSenseConnectionParameters
    {
        public string ConnectionType { get; set; }
        public string UserDirectory { get; set; }
        public string CertificatesPath { get; set; }
        public string AuthenticationHeader { get; set; }
        public bool ValidateCertificate { get; set; }
        public string QlikRepositoryServiceHost { get; set; }
        public string QlikRepositoryServicePort { get; set; }

        /// <summary>
        /// Leaves every string null and ValidateCertificate false.
        /// </summary>
        public QlikSenseConnectionParameters()
        {

        }

        /// <summary>
        /// Param1 through Param7 map by position, so the column order here must match how the row
        /// was stored.
        /// </summary>
        public QlikSenseConnectionParameters(DatabaseRow databaseRow)
        {
            ConnectionType = databaseRow.Param1;
            UserDirectory = databaseRow.Param2;
            CertificatesPath = databaseRow.Param3;
            AuthenticationHeader = databaseRow.Param4;
            // Any value other than "0", including null or empty, turns certificate validation on.
            ValidateCertificate = databaseRow.Param5 != "0";
            QlikRepositoryServiceHost = databaseRow.Param6;
            QlikRepositoryServicePort = databaseRow.Param7;
        }
    }
}
