/*
 * Tableau flow with its links to upstream and downstream datasources, tables and flows, plus an
 * IsFilteredOut flag.
 */
using System.Collections.Generic;

namespace Brivitro.TableauConnector.Models
{
	public class Flow : ObjectWithLuid
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public List<DownstreamObject> InputFields { get; set; }
        public List<UpstreamObject> UpstreamDatasources { get; set; }
        public List<DownstreamObject> DownstreamDatasources { get; set; }
        public List<DownstreamObject> DownstreamTables { get; set; }
        public List<UpstreamObject> UpstreamTables { get; set; }
        public List<UpstreamObject> UpstreamFlows { get; set; }
        public bool IsFilteredOut { get; set; }
    }
}
