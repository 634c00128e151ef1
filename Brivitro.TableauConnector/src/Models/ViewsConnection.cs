using System.Collections.Generic;

namespace Brivitro.TableauConnector.Models
{
    /// <summary>
    /// One page of the site's views (sheets and dashboards).
    /// </summary>
    public class ViewsConnection
    {
        public List<View> Nodes { get; set; }
        public PageInfo PageInfo { get; set; }
    }
}
