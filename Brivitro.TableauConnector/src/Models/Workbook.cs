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

        /// <summary>
        /// The workbook's address on the server; the embedded data sources are listed under it.
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// The name of the top-level project the workbook is filed under.
        /// </summary>
        public string Schema { get; set; }

        /// <summary>
        /// The names of the projects from the top-level project down to the workbook's own.
        /// </summary>
        public string ProjectPath { get; set; }

        public List<EmbeddedDatasourceReference> EmbeddedDatasources { get; set; }
    }
}
