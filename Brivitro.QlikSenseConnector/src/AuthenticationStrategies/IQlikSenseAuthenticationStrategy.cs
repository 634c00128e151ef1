/*
 * Declares two authentication contracts: one authenticates a location through a RestClient, the
 * other authenticates a cloud location adapter and exposes its API key.
 */
using Brivitro.QlikSenseConnector.LocationAdapters;
using Qlik.Engine;
using Qlik.Sense.RestClient;

namespace Brivitro.QlikSenseConnector.AuthenticationStrategies
{
    public interface IQlikSenseAuthenticationStrategy
    {
        void Authenticate(ILocation location, RestClient restClient);
    }
    public interface IQlikSenseCloudAuthenticationStrategy
    {
        string ApiKey { get; }
        void Authenticate(QcsLocationAdapter locationAdapter);
    }
}
