/*
 * Holds the sheets connection that belongs to one dashboard result.
 */
using Brivitro.TableauConnector.Models;

namespace Brivitro.TableauConnector.QueryResults
{
    public class DashboardQueryResult
    {
        public SheetsInDashboardsConnection SheetsConnection { get; set; }
    }
}
