using System.Collections.Generic;

namespace Brivitro.TableauConnector.Models
{
    /// <summary>
    /// An object (flow, table, datasource) that lineage points at, by id and name.
    /// </summary>
    public class UpstreamObject
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
