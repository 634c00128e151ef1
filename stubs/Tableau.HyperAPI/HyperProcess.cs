// Stand-in for the Tableau.HyperAPI package: the local Hyper database server (hyperd). The server binary is
// not part of this build, so starting it fails with HyperException.
using System;
using System.Collections.Generic;

namespace Tableau.HyperAPI
{
    public class HyperProcess : IDisposable
    {
        public HyperProcess(string hyperPath, Telemetry telemetry, string userAgent = null, Dictionary<string, string> parameters = null)
        {
            throw new HyperException($"The Hyper server in '{hyperPath}' cannot be started: this build carries a stand-in for the Tableau Hyper API.");
        }

        public HyperProcess(Telemetry telemetry, string userAgent = null, Dictionary<string, string> parameters = null)
            : this(null, telemetry, userAgent, parameters)
        {
        }

        public Endpoint Endpoint { get; }

        public bool IsOpen => false;

        public void Dispose()
        {
        }
    }
}
