/*
 * Authenticates a cloud location adapter by passing the stored API key to the adapter's underlying
 * location, so later engine calls on that location use this key.
 */
using Brivitro.QlikSenseConnector.LocationAdapters;

namespace Brivitro.QlikSenseConnector.AuthenticationStrategies;

public class ApiKeyAuthenticationStrategy : IQlikSenseCloudAuthenticationStrategy
{
    private readonly string apiKey;
    public string ApiKey => apiKey;

    public ApiKeyAuthenticationStrategy(string apiKey)
    {
        this.apiKey = apiKey;
    }

    public void Authenticate(QcsLocationAdapter qcsLocationAdapter)
    {
        qcsLocationAdapter.Location.AsApiKey(apiKey);
    }
}
