/*
 * Lineage node identified by Id, with the flows and tables upstream of it.
 */
using System.Collections.Generic;

namespace Brivitro.TableauConnector.Models
{
    public class DownstreamObject
    {
        public string Id { get; set; }
        public List<UpstreamObject> UpstreamFlows { get; set; }
        public List<UpstreamObject> UpstreamTables { get; set; }
    }
}
