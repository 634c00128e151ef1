/*
 * Cloud version of the client: it authenticates the QCS location, keeps that location's API
 * caller, and takes datasets and data connections from API calls instead of QRS endpoints. Streams
 * always come back empty. Unlike the base readers, these overrides catch nothing, so API errors
 * reach the caller.
 */
using Brivitro.QlikSenseConnector.ApiManager;
using Brivitro.QlikSenseConnector.AuthenticationStrategies;
using Brivitro.QlikSenseConnector.LocationAdapters;
using Brivitro.QlikSenseConnector.Models.QlikSenseObjects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.QlikSenseConnector
{
    public class QlikSenseCloudClient : QlikSenseClient, IQlikSenseClient, IDisposable
    {
        readonly QlikSenseApiCaller apiCaller;
        public QlikSenseCloudClient(IQlikSenseCloudAuthenticationStrategy authenticationStrategy, QcsLocationAdapter qcsLocation)
        {
            // Authentication runs before the location's apiCaller is read and the location is
            // adopted. The base parameterless constructor runs first, so no RPC timeout is set
            // here.
            authenticationStrategy.Authenticate(qcsLocation);
            apiCaller = qcsLocation.apiCaller;

            SetLocation(qcsLocation);
        }
        public override List<DatasetObject> GetDatasetsList()
        {
            return apiCaller.GetDataSets().Data.Select(x => new DatasetObject(x)).ToList();
        }
        public override List<DataConnection> GetDataConnectionsList()
        {
            return apiCaller.GetSources().Data.Select(x => new DataConnection(x)).ToList();
        }
        public override List<Models.QlikSenseObjects.Stream> GetStreamsList()
        {
            return new List<Models.QlikSenseObjects.Stream>();
        }
    }
}
