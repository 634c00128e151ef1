/*
 * Collects dashboard results in a list, with no paging or checks.
 */
using System.Collections.Generic;

namespace Brivitro.TableauConnector.QueryResults
{
    public class DashboardsQueryResult
    {
        public List<DashboardQueryResult> Dashboards { get; set; }
    }
}
