using System.Collections.Generic;

namespace Brivitro.TableauConnector.Models
{
    /// <summary>
    /// The databases a virtual connection reads from.
    /// </summary>
    public class UpstreamDatabasesConnection
    {
        public List<Database> Nodes { get; set; }
        public PageInfo PageInfo { get; set; }
    }
}
