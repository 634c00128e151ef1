/*
 * Adapts a cloud tenant to the common location interface. Apps are opened through the engine
 * location, while app listing, status and disposal go through the API caller built from the API
 * key. TryCreate is the non-throwing factory: it returns false and a null result when construction
 * fails.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.QlikSenseConnector.ApiManager;
using Brivitro.QlikSenseConnector.Models.QlikSenseObjects;
using Qlik.Engine;
using Qlik.Sense.RestClient;

namespace Brivitro.QlikSenseConnector.LocationAdapters;

public class QcsLocationAdapter : QlikLocation
{
    private readonly IQcsLocation location;

    public readonly QlikSenseApiCaller apiCaller;

    public RestClientQcs restClient;
    public IQcsLocation Location
    { get { return location; } }

    public override IRestClientGeneric RestClient
    { get { return restClient; } }
    public QcsLocationAdapter(IQcsLocation location, QlikSenseApiCaller qlikSenseApiCaller)
    {
        this.location = location;
        this.apiCaller = qlikSenseApiCaller;
        // The REST client is built from the location's server URI rather than from the host string
        // given to TryCreate.
        this.restClient = new RestClientQcs(location.ServerUri);
    }

    public override IApp App(string appId)
    {
        return location.App(appId);
    }

    public override List<AppObject> GetAppsList()
    {
        // Returns an empty list, not null, when the API caller returns no response or no data.
        return apiCaller.GetApps()?.Data?.Select(app => new AppObject(app)).ToList() ?? new List<AppObject>();
    }

    public override bool GetStatus()
    {
        return apiCaller.GetStatus();
    }

    public override void Dispose()
    {
        // Only the API caller is disposed; the engine location is not disposed here.
        apiCaller.Dispose();
    }

    /// <summary>
    /// Any exception while building the location or the API caller is swallowed, so callers see
    /// only false with a null result.
    /// </summary>
    public static bool TryCreate(string host, string apiKey, out QcsLocationAdapter result)
    {
        result = null;
        try
        {
            IQcsLocation baseLocation = Qlik.Engine.QcsLocation.FromUri(host);
            QlikSenseApiCaller qlikSenseApiCaller = new QlikSenseApiCaller(apiKey, host);
            if (baseLocation != null && qlikSenseApiCaller != null)
            {
                result = new QcsLocationAdapter(baseLocation, qlikSenseApiCaller);
                return true;
            }
            else return false;
        }
        catch
        {
            return false;
        }
    }
}
