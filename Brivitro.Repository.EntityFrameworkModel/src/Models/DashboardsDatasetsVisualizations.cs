/*
 * Visualization of a dataset, with a Type and a Configuration string; the widgets that show it are
 * listed in DashboardsWidgets, which starts as an empty list.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class DashboardsDatasetsVisualizations
    {
        public int DashboardDatasetVisualizationId { get; set; }
        public Guid Guid { get; set; }
        public string Title { get; set; }
        public string Type { get; set; }
        public string Configuration { get; set; }
        /// <summary>
        /// DashboardDatasetId is nullable, so a visualization can exist with no dataset, and
        /// DashboardDataset is then null.
        /// </summary>
        public int? DashboardDatasetId { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }

        public virtual DashboardsDatasets DashboardDataset { get; set; }
        public virtual ICollection<DashboardsWidgets> DashboardsWidgets { get; set; } = new List<DashboardsWidgets>();
    }
}
