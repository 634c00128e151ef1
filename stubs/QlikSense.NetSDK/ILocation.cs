// Stand-in for the QlikSense.NetSDK package: an engine location (server address plus the way to authenticate).
using System;

namespace Qlik.Engine
{
    public interface ILocation : IDisposable
    {
        Uri ServerUri { get; }
        IApp App(string appId);
        IHub Hub(object session = null);
    }
}
