using System.Collections.Generic;

namespace Brivitro.TableauConnector.Models
{
    /// <summary>
    /// A workbook with its project and the sheets and dashboards it holds.
    /// </summary>
    public class Workbook
    {
        public string Id { get; set; }
        public string Luid { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ProjectName { get; set; }
        public string Uri { get; set; }
        public SheetsConnection SheetsConnection { get; set; }
        public DashboardsConnection DashboardsConnection { get; set; }
        public bool IsFilteredOut { get; set; }
    }
}
