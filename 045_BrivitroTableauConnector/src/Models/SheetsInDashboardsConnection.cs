using System.Collections.Generic;

namespace Brivitro.TableauConnector.Models
{
    /// <summary>
    /// The sheets placed on a dashboard.
    /// </summary>
    public class SheetsInDashboardsConnection
    {
        public List<Sheet> Nodes { get; set; }
        public PageInfo PageInfo { get; set; }
    }
}
