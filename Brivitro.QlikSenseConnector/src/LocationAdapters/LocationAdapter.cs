/*
 * Adapts an on-premises server to the common location interface by pairing an engine location with
 * a REST client for repository calls. Create builds both from two hosts, and the constructor runs
 * the authentication strategy on them before storing them, so every later call is authenticated.
 * App opening and app listing go through QlikSenseHelper.RetryOnAbort, while GetStatus needs both
 * the hub and the repository to answer. Dispose releases the engine location.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using Qlik.Engine;
using Brivitro.QlikSenseConnector.AuthenticationStrategies;
using Qlik.Sense.RestClient;
using Brivitro.Helpers.Extensions;
using Brivitro.QlikSenseConnector.Models;
using Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

namespace Brivitro.QlikSenseConnector.LocationAdapters;

public class LocationAdapter : QlikLocation 
{
    private readonly Qlik.Engine.ILocation location;
    private readonly RestClient restClient;

    public ILocation Location { get { return location; } }
    public override IRestClientGeneric RestClient { get { return restClient; } }

    public LocationAdapter(ILocation location, IQlikSenseAuthenticationStrategy authenticationStrategy, RestClient restClient)
    {
        // Authentication configures both objects in place before they are kept, so an exception
        // thrown by the strategy stops construction.
        authenticationStrategy.Authenticate(location, restClient);
        this.location = location;
        this.restClient = restClient;
    }

    public override IApp App(string appId)
    {
        // Opening an app goes through the helper's abort retry with arguments 3 and 3000.
        return QlikSenseHelper.RetryOnAbort(() => location.App(appId), 3, 3000); 
    }

    public override List<AppObject> GetAppsList()
    {
        // Reads the full app list from the repository endpoint qrs/app/full, skips entries whose
        // Id is null or empty, and wraps each remaining one in an AppObject.
        return QlikSenseHelper.RetryOnAbort(() => RestClient.Get<List<AppFull>>("qrs/app/full"), 3, 3000)
            .Where(appFull => !appFull.Id.IsNullOrEmpty())
            .Select(appFull => new AppObject(appFull))
            .ToList();
    }

    /// <summary>
    /// Returns true only when the hub reports a non-empty product and the repository's about call
    /// returns a non-empty build version; any exception from either call reaches the caller.
    /// </summary>
    public override bool GetStatus()
    {
        try
        {
            // The hub is opened without an app and closed by the using block, even when a check
            // returns early.
            using (var hub = location.Hub(null))
            {
                var qtProduct = hub.QTProduct();
                if (String.IsNullOrEmpty(qtProduct))
                    return false;
                var about = RestClient.Get<About>("qrs/about");
                return !String.IsNullOrEmpty(about.BuildVersion);
            }
        }
        catch (Exception)
        {
            throw;
        }
    }

    public override void Dispose()
    {
        Location.Dispose();
    }

    /// <summary>
    /// host is used for the engine location, while qrsHost is used for the REST client that serves
    /// repository requests.
    /// </summary>
    public static LocationAdapter Create(string host, string qrsHost, IQlikSenseAuthenticationStrategy authenticationStrategy)
    {
        var locationAdapter = Qlik.Engine.Location.FromUri(host);
        if (locationAdapter == null)
        {
            throw new Exception($"Qlik location object for host \"{host}\" cannot be created");
        }

        var restClient = new RestClient(qrsHost);
        if (restClient == null)
        {
            throw new Exception($"Qlik rest client for host \"{host}\" and QRS host \"{qrsHost}\" cannot be created");
        }

        return new LocationAdapter(locationAdapter, authenticationStrategy, restClient);
    }
}
