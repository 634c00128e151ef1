/*
 * Qlik location contract: a status check, app listing, a REST client, engine access to one app by
 * id, disposal and a settable error list.
 */
using Brivitro.QlikSenseConnector.Models.QlikSenseObjects;
using Qlik.Engine;
using Qlik.Sense.RestClient;
using System.Collections.Generic;
namespace Brivitro.QlikSenseConnector.LocationAdapters
{
    public interface IQlikLocation
    {
        List<string> ErrorMessages { get; set; }
        List<AppObject> GetAppsList();
        bool GetStatus();
        IRestClientGeneric RestClient { get; }
        IApp App(string appId);
        void Dispose();
    }
}
