/*
 * Holds an opened engine app handle together with its app description and connection list. All
 * three are set once in the constructor and are read-only afterwards.
 */
using Brivitro.QlikSenseConnector.Models.QlikSenseObjects;
using Qlik.Engine;
using System.Collections.Generic;

namespace Brivitro.QlikSenseConnector.Models;

public class CachedApp
{
    public IApp Handle { get; }
    public AppObject Object { get; }
    public List<Connection> Connections { get; }

    public CachedApp(IApp handle, AppObject info, List<Connection> connections)
    {
        Handle = handle;
        Object = info;
        Connections = connections;
    }

}
