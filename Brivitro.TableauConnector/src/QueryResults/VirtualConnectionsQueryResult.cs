/*
 * Lists virtual connection results, each with its upstream databases connection.
 */
using System.Collections.Generic;

namespace Brivitro.TableauConnector.QueryResults
{
    public class VirtualConnectionsQueryResult
    {
        public List<VirtualConnectionQueryResult> VirtualConnections { get; set; }
    }
}
