using System.Collections.Generic;

namespace Brivitro.TableauConnector.Models
{
    /// <summary>
    /// The database columns a field or column is read from.
    /// </summary>
    public class UpstreamColumnsConnection
    {
        public List<LineageColumn> Nodes { get; set; }
        public PageInfo PageInfo { get; set; }
    }
}
