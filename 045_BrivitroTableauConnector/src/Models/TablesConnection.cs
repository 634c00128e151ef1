using System.Collections.Generic;

namespace Brivitro.TableauConnector.Models
{
    /// <summary>
    /// One page of the site's database tables.
    /// </summary>
    public class TablesConnection
    {
        public List<DatabaseTable> Nodes { get; set; }
        public PageInfo PageInfo { get; set; }
    }
}
