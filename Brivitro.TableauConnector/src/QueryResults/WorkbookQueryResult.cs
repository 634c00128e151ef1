/*
 * Holds both the sheets connection and the dashboards connection of one workbook result.
 */
using Brivitro.TableauConnector.Models;

namespace Brivitro.TableauConnector.QueryResults
{
    public class WorkbookQueryResult
    {
        public SheetsConnection SheetsConnection { get; set; }
        public DashboardsConnection DashboardsConnection { get; set; }
    }
}
