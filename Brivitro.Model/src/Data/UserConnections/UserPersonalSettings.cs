/*
 * Holds one user's personal connection settings: paths to the CA, certificate and key files, the
 * SSL type, SSH details kept as a JSON string, a perspective and a filter, together with a license
 * id and a database id.
 */
namespace Brivitro.Model.Data.UserConnections
{
    public class UserPersonalSettings
    {
        public string CAPath { get; set; }
        public string CertPath { get; set; }
        public string KeyPath { get; set; }
        public string Perspective { get; set; }
        public string SSHConnectionDetailsJson { get; set; }
        public string SSLType { get; set; }
        public int LicenseId { get; set; }
        public int DatabaseId { get; set; }
        public string Filter { get; set; }
    }
}
