/*
 * Authenticates an on-premises connection with client certificates for a given user directory and
 * user id. Authenticate applies the same loaded certificate set and validation flag to both the
 * engine location and the REST client, so engine and repository calls run as the same user.
 */
using Qlik.Sense.RestClient;
using Qlik.Engine;
using Qlik.Engine.Communication;

namespace Brivitro.QlikSenseConnector.AuthenticationStrategies;

public class DirectConnectionAuthenticationStrategy : QlikSenseAuthenticationStrategy
{
    public string UserDirectory { get; set; }
    public string UserId { get; set; }
    public string CertificatesPath { get; set; }
    public string CertificatesPassword { get; set; }
    public int QlikRepositoryServicePort { get; set; }

    public DirectConnectionAuthenticationStrategy(string userDirectory, string userId, string certificatesPath, string certificatesPassword, bool validateCertificate, int qlikRepositoryServicePort)
        : base(validateCertificate)
    {
        UserDirectory = userDirectory;
        UserId = userId;
        CertificatesPath = certificatesPath;
        CertificatesPassword = certificatesPassword;
        QlikRepositoryServicePort = qlikRepositoryServicePort;
    }

    public override void Authenticate(ILocation location, RestClient restClient)
    {
        // Certificates are reloaded from the directory on every Authenticate call, so a changed
        // path or password takes effect on the next call.
        var certificates = CertificateManager.LoadCertificateFromDirectory(CertificatesPath, CertificatesPassword);
        location.AsDirectConnection(UserDirectory, UserId, certificates, ValidateCertificate);
        // Only the REST client receives the repository service port; the engine location is
        // configured without it.
        restClient.AsDirectConnection(UserDirectory, UserId, QlikRepositoryServicePort, ValidateCertificate, certificates);
    }
}
