/*
 * Defines the common contract for on-premises and cloud locations: app access, app listing, status
 * check, disposal and a shared REST client.
 */
using Qlik.Engine;
using Qlik.Sense.RestClient;
using System.Collections.Generic;
using Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

namespace Brivitro.QlikSenseConnector.LocationAdapters;

public interface IQlikLocation
{
    public List<string> ErrorMessages { get; set; }
    public IRestClientGeneric RestClient { get; }
    public IApp App(string appId);
    public List<AppObject> GetAppsList();
    public bool GetStatus();
    public void Dispose();
}

public abstract class QlikLocation : IQlikLocation
{
    /// <summary>
    /// Starts as an empty list so callers can add messages without a null check.
    /// </summary>
    public List<string> ErrorMessages { get; set; } = new List<string>();
    public abstract IRestClientGeneric RestClient { get; }

    public abstract IApp App(string appId);
    public abstract List<AppObject> GetAppsList();
    public abstract bool GetStatus();
    public abstract void Dispose();
}
