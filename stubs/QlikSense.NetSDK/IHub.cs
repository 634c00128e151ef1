// Stand-in for the QlikSense.NetSDK package: the engine hub.
using System;

namespace Qlik.Engine
{
    public interface IHub : IDisposable
    {
        string QTProduct();
    }
}
