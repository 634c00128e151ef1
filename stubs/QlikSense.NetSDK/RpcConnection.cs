// Stand-in for the QlikSense.NetSDK package: settings of the engine's JSON-RPC connections.
namespace Qlik.Sense.JsonRpc
{
    public static class RpcConnection
    {
        /// <summary>
        /// Request timeout in milliseconds.
        /// </summary>
        public static int Timeout { get; set; } = 30000;
    }
}
