/*
 * Base for on-premises strategies: it keeps the certificate validation flag for subclasses, which
 * must configure both engine location and REST client.
 */
using Qlik.Engine;
using Qlik.Sense.RestClient;
namespace Brivitro.QlikSenseConnector.AuthenticationStrategies;

public abstract class QlikSenseAuthenticationStrategy : IQlikSenseAuthenticationStrategy
{
    protected bool ValidateCertificate { get; set; }

    public abstract void Authenticate(ILocation locationAdapter, RestClient restClient);

    public QlikSenseAuthenticationStrategy(bool validateCertificate)
    {
        ValidateCertificate = validateCertificate;
    }
}
