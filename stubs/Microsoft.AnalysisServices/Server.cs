// Stand-in for the Microsoft.AnalysisServices package: a connection to an Analysis Services server. No server
// can be reached from here, so Connect throws ConnectionException and the server stays disconnected.
using System;

namespace Microsoft.AnalysisServices
{
    public class Server : IDisposable
    {
        public bool Connected { get; private set; }

        public string Version { get; private set; }

        public DatabaseCollection Databases { get; } = new DatabaseCollection();

        public void Connect(string connectionString)
        {
            throw new ConnectionException("The Analysis Services server is not reachable: this build carries a stand-in for the Microsoft.AnalysisServices client, which cannot connect to a server.");
        }

        public void Disconnect()
        {
            Connected = false;
        }

        public void Dispose()
        {
            Disconnect();
        }
    }
}
