/*
 * Places one dataset visualization on a dashboard tab, with its size in columns and rows, its
 * order on the tab and audit fields. DashboardTabId and DashboardDatasetVisualizationId hold the
 * keys of the two records the navigation properties point at.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DashboardsWidgets
    {
        public int DashboardWidgetId { get; set; }
        public int DashboardTabId { get; set; }
        public int DashboardDatasetVisualizationId { get; set; }
        public int ColumnCount { get; set; }
        public int RowCount { get; set; }
        public int OrdinalPosition { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public Guid Guid { get; set; }

        public virtual DashboardsDatasetsVisualizations DashboardDatasetVisualization { get; set; }
        public virtual DashboardsTabs DashboardTab { get; set; }
    }
}
