/*
 * Disposable client contract for reading a Qlik Sense site: status, apps and their objects, data
 * connections, datasets, streams, and collected error messages.
 */
using Brivitro.QlikSenseConnector.Models.QlikSenseObjects;
using System;
using System.Collections.Generic;

namespace Brivitro.QlikSenseConnector
{
    public interface IQlikSenseClient : IDisposable
    {
        bool GetStatus();
        List<AppObject> GetAppsList();
        void SetAppObjectsInfo(AppObject app);
        List<DataConnection> GetDataConnectionsList();
        List<DatasetObject> GetDatasetsList();
        List<Stream> GetStreamsList();
        List<string> ErrorMessages { get; }
    }
}
