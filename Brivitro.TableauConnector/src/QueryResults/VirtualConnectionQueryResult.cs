/*
 * Holds the upstream databases connection that belongs to one virtual connection result.
 */
using Brivitro.TableauConnector.Models;

namespace Brivitro.TableauConnector.QueryResults
{
    public class VirtualConnectionQueryResult
    {
        public UpstreamDatabasesConnection UpstreamDatabasesConnection { get; set; }
    }
}
