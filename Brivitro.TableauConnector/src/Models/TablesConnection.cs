using System.Collections.Generic;

namespace Brivitro.TableauConnector.Models
{
    /// <summary>
    /// One page of the site's database tables.
    /// </summary>
    public class TablesConnection
    {
        public List<Table> Nodes { get; set; }
        public PageInfo PageInfo { get; set; }
    }
}
